using System;

namespace Galtarix.VRS.Administration.Console.Policies
{
    /// <summary>
    /// The password section. AdminDialog always hides its button, so the control holds nothing.
    /// </summary>
    public class UserControlPassword : DevExpress.XtraEditors.XtraUserControl
    {
    }
}
