namespace Galtarix.VRS.Administration.Console.Licensing
{
    partial class UserControlLicensing
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlLicensing));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            this.groupUserIdentification = new DevExpress.XtraEditors.GroupControl();
            this.textEmail = new DevExpress.XtraEditors.TextEdit();
            this.toolTipLicensing = new DevExpress.Utils.ToolTipController(this.components);
            this.textName = new DevExpress.XtraEditors.TextEdit();
            this.textCompany = new DevExpress.XtraEditors.TextEdit();
            this.labelEmail = new DevExpress.XtraEditors.LabelControl();
            this.labelCompany = new DevExpress.XtraEditors.LabelControl();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.groupLicenseInformation = new DevExpress.XtraEditors.GroupControl();
            this.labelControlPartNumberHyphen2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPartNumberHyphen1 = new DevExpress.XtraEditors.LabelControl();
            this.textPartNumber3 = new DevExpress.XtraEditors.TextEdit();
            this.textPartNumber2 = new DevExpress.XtraEditors.TextEdit();
            this.textPartNumber1 = new DevExpress.XtraEditors.TextEdit();
            this.labelPartNumber = new DevExpress.XtraEditors.LabelControl();
            this.textProductCode = new DevExpress.XtraEditors.TextEdit();
            this.textSerialNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelProductCode = new DevExpress.XtraEditors.LabelControl();
            this.labelSerialNumber = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonDeactivate = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonManual = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonActivate = new DevExpress.XtraEditors.SimpleButton();
            this.groupProductIdent = new DevExpress.XtraEditors.GroupControl();
            this.textMachineID = new DevExpress.XtraEditors.TextEdit();
            this.textVrsVersion = new DevExpress.XtraEditors.TextEdit();
            this.textScanner = new DevExpress.XtraEditors.TextEdit();
            this.labelMachineID = new DevExpress.XtraEditors.LabelControl();
            this.labelScanner = new DevExpress.XtraEditors.LabelControl();
            this.labelVrsVersion = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonServer = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupUserIdentification)).BeginInit();
            this.groupUserIdentification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLicenseInformation)).BeginInit();
            this.groupLicenseInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textPartNumber3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPartNumber2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPartNumber1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textProductCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupProductIdent)).BeginInit();
            this.groupProductIdent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textMachineID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textVrsVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textScanner.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupUserIdentification
            // 
            resources.ApplyResources(this.groupUserIdentification, "groupUserIdentification");
            this.groupUserIdentification.Controls.Add(this.textEmail);
            this.groupUserIdentification.Controls.Add(this.textName);
            this.groupUserIdentification.Controls.Add(this.textCompany);
            this.groupUserIdentification.Controls.Add(this.labelEmail);
            this.groupUserIdentification.Controls.Add(this.labelCompany);
            this.groupUserIdentification.Controls.Add(this.labelName);
            this.groupUserIdentification.Name = "groupUserIdentification";
            // 
            // textEmail
            // 
            resources.ApplyResources(this.textEmail, "textEmail");
            this.textEmail.Name = "textEmail";
            this.textEmail.Properties.MaxLength = 200;
            resources.ApplyResources(toolTipItem1, "toolTipItem1");
            superToolTip1.Items.Add(toolTipItem1);
            this.textEmail.SuperTip = superToolTip1;
            this.textEmail.ToolTipController = this.toolTipLicensing;
            // 
            // toolTipLicensing
            // 
            this.toolTipLicensing.Rounded = true;
            this.toolTipLicensing.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // textName
            // 
            resources.ApplyResources(this.textName, "textName");
            this.textName.Name = "textName";
            this.textName.Properties.MaxLength = 100;
            resources.ApplyResources(toolTipItem2, "toolTipItem2");
            superToolTip2.Items.Add(toolTipItem2);
            this.textName.SuperTip = superToolTip2;
            this.textName.ToolTipController = this.toolTipLicensing;
            // 
            // textCompany
            // 
            resources.ApplyResources(this.textCompany, "textCompany");
            this.textCompany.Name = "textCompany";
            this.textCompany.Properties.MaxLength = 100;
            resources.ApplyResources(toolTipItem3, "toolTipItem3");
            superToolTip3.Items.Add(toolTipItem3);
            this.textCompany.SuperTip = superToolTip3;
            this.textCompany.ToolTipController = this.toolTipLicensing;
            // 
            // labelEmail
            // 
            resources.ApplyResources(this.labelEmail, "labelEmail");
            this.labelEmail.Name = "labelEmail";
            // 
            // labelCompany
            // 
            resources.ApplyResources(this.labelCompany, "labelCompany");
            this.labelCompany.Name = "labelCompany";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // groupLicenseInformation
            // 
            resources.ApplyResources(this.groupLicenseInformation, "groupLicenseInformation");
            this.groupLicenseInformation.Controls.Add(this.labelControlPartNumberHyphen2);
            this.groupLicenseInformation.Controls.Add(this.labelControlPartNumberHyphen1);
            this.groupLicenseInformation.Controls.Add(this.textPartNumber3);
            this.groupLicenseInformation.Controls.Add(this.textPartNumber2);
            this.groupLicenseInformation.Controls.Add(this.textPartNumber1);
            this.groupLicenseInformation.Controls.Add(this.labelPartNumber);
            this.groupLicenseInformation.Controls.Add(this.textProductCode);
            this.groupLicenseInformation.Controls.Add(this.textSerialNumber);
            this.groupLicenseInformation.Controls.Add(this.labelProductCode);
            this.groupLicenseInformation.Controls.Add(this.labelSerialNumber);
            this.groupLicenseInformation.Name = "groupLicenseInformation";
            // 
            // labelControlPartNumberHyphen2
            // 
            resources.ApplyResources(this.labelControlPartNumberHyphen2, "labelControlPartNumberHyphen2");
            this.labelControlPartNumberHyphen2.Name = "labelControlPartNumberHyphen2";
            // 
            // labelControlPartNumberHyphen1
            // 
            resources.ApplyResources(this.labelControlPartNumberHyphen1, "labelControlPartNumberHyphen1");
            this.labelControlPartNumberHyphen1.Name = "labelControlPartNumberHyphen1";
            // 
            // textPartNumber3
            // 
            resources.ApplyResources(this.textPartNumber3, "textPartNumber3");
            this.textPartNumber3.Name = "textPartNumber3";
            this.textPartNumber3.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textPartNumber3.Properties.MaxLength = 4;
            resources.ApplyResources(toolTipItem4, "toolTipItem4");
            superToolTip4.Items.Add(toolTipItem4);
            this.textPartNumber3.SuperTip = superToolTip4;
            this.textPartNumber3.ToolTipController = this.toolTipLicensing;
            this.textPartNumber3.EditValueChanged += new System.EventHandler(this.textPartNumber3_EditValueChanged);
            // 
            // textPartNumber2
            // 
            resources.ApplyResources(this.textPartNumber2, "textPartNumber2");
            this.textPartNumber2.Name = "textPartNumber2";
            this.textPartNumber2.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textPartNumber2.Properties.MaxLength = 4;
            resources.ApplyResources(toolTipItem5, "toolTipItem5");
            superToolTip5.Items.Add(toolTipItem5);
            this.textPartNumber2.SuperTip = superToolTip5;
            this.textPartNumber2.ToolTipController = this.toolTipLicensing;
            this.textPartNumber2.EditValueChanged += new System.EventHandler(this.textPartNumber2_EditValueChanged);
            // 
            // textPartNumber1
            // 
            resources.ApplyResources(this.textPartNumber1, "textPartNumber1");
            this.textPartNumber1.Name = "textPartNumber1";
            this.textPartNumber1.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textPartNumber1.Properties.MaxLength = 2;
            resources.ApplyResources(toolTipItem6, "toolTipItem6");
            superToolTip6.Items.Add(toolTipItem6);
            this.textPartNumber1.SuperTip = superToolTip6;
            this.textPartNumber1.ToolTipController = this.toolTipLicensing;
            this.textPartNumber1.EditValueChanged += new System.EventHandler(this.textPartNumber1_EditValueChanged);
            // 
            // labelPartNumber
            // 
            resources.ApplyResources(this.labelPartNumber, "labelPartNumber");
            this.labelPartNumber.Name = "labelPartNumber";
            // 
            // textProductCode
            // 
            resources.ApplyResources(this.textProductCode, "textProductCode");
            this.textProductCode.Name = "textProductCode";
            this.textProductCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textProductCode.Properties.MaxLength = 9;
            resources.ApplyResources(toolTipItem7, "toolTipItem7");
            superToolTip7.Items.Add(toolTipItem7);
            this.textProductCode.SuperTip = superToolTip7;
            this.textProductCode.ToolTipController = this.toolTipLicensing;
            // 
            // textSerialNumber
            // 
            resources.ApplyResources(this.textSerialNumber, "textSerialNumber");
            this.textSerialNumber.Name = "textSerialNumber";
            this.textSerialNumber.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textSerialNumber.Properties.MaxLength = 50;
            resources.ApplyResources(toolTipItem8, "toolTipItem8");
            superToolTip8.Items.Add(toolTipItem8);
            this.textSerialNumber.SuperTip = superToolTip8;
            this.textSerialNumber.ToolTipController = this.toolTipLicensing;
            // 
            // labelProductCode
            // 
            resources.ApplyResources(this.labelProductCode, "labelProductCode");
            this.labelProductCode.Name = "labelProductCode";
            // 
            // labelSerialNumber
            // 
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
            this.labelSerialNumber.Name = "labelSerialNumber";
            // 
            // simpleButtonDeactivate
            // 
            this.simpleButtonDeactivate.Appearance.Options.UseTextOptions = true;
            this.simpleButtonDeactivate.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.simpleButtonDeactivate, "simpleButtonDeactivate");
            this.simpleButtonDeactivate.Name = "simpleButtonDeactivate";
            resources.ApplyResources(toolTipItem9, "toolTipItem9");
            superToolTip9.Items.Add(toolTipItem9);
            this.simpleButtonDeactivate.SuperTip = superToolTip9;
            this.simpleButtonDeactivate.ToolTipController = this.toolTipLicensing;
            this.simpleButtonDeactivate.Click += new System.EventHandler(this.simpleButtonDeactivate_Click);
            // 
            // simpleButtonManual
            // 
            this.simpleButtonManual.Appearance.Options.UseTextOptions = true;
            this.simpleButtonManual.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.simpleButtonManual, "simpleButtonManual");
            this.simpleButtonManual.Name = "simpleButtonManual";
            resources.ApplyResources(toolTipItem10, "toolTipItem10");
            superToolTip10.Items.Add(toolTipItem10);
            this.simpleButtonManual.SuperTip = superToolTip10;
            this.simpleButtonManual.ToolTipController = this.toolTipLicensing;
            this.simpleButtonManual.Click += new System.EventHandler(this.simpleButtonManual_Click);
            // 
            // simpleButtonActivate
            // 
            this.simpleButtonActivate.Appearance.Options.UseTextOptions = true;
            this.simpleButtonActivate.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.simpleButtonActivate, "simpleButtonActivate");
            this.simpleButtonActivate.Name = "simpleButtonActivate";
            resources.ApplyResources(toolTipItem11, "toolTipItem11");
            superToolTip11.Items.Add(toolTipItem11);
            this.simpleButtonActivate.SuperTip = superToolTip11;
            this.simpleButtonActivate.ToolTipController = this.toolTipLicensing;
            this.simpleButtonActivate.Click += new System.EventHandler(this.simpleButtonActivate_Click);
            // 
            // groupProductIdent
            // 
            resources.ApplyResources(this.groupProductIdent, "groupProductIdent");
            this.groupProductIdent.Controls.Add(this.textMachineID);
            this.groupProductIdent.Controls.Add(this.textVrsVersion);
            this.groupProductIdent.Controls.Add(this.textScanner);
            this.groupProductIdent.Controls.Add(this.labelMachineID);
            this.groupProductIdent.Controls.Add(this.labelScanner);
            this.groupProductIdent.Controls.Add(this.labelVrsVersion);
            this.groupProductIdent.Name = "groupProductIdent";
            // 
            // textMachineID
            // 
            resources.ApplyResources(this.textMachineID, "textMachineID");
            this.textMachineID.Name = "textMachineID";
            this.textMachineID.Properties.MaxLength = 100;
            this.textMachineID.Properties.ReadOnly = true;
            resources.ApplyResources(toolTipItem12, "toolTipItem12");
            superToolTip12.Items.Add(toolTipItem12);
            this.textMachineID.SuperTip = superToolTip12;
            this.textMachineID.ToolTipController = this.toolTipLicensing;
            // 
            // textVrsVersion
            // 
            resources.ApplyResources(this.textVrsVersion, "textVrsVersion");
            this.textVrsVersion.Name = "textVrsVersion";
            this.textVrsVersion.Properties.MaxLength = 100;
            this.textVrsVersion.Properties.ReadOnly = true;
            resources.ApplyResources(toolTipItem13, "toolTipItem13");
            superToolTip13.Items.Add(toolTipItem13);
            this.textVrsVersion.SuperTip = superToolTip13;
            this.textVrsVersion.ToolTipController = this.toolTipLicensing;
            // 
            // textScanner
            // 
            resources.ApplyResources(this.textScanner, "textScanner");
            this.textScanner.Name = "textScanner";
            this.textScanner.Properties.MaxLength = 100;
            this.textScanner.Properties.ReadOnly = true;
            resources.ApplyResources(toolTipItem14, "toolTipItem14");
            superToolTip14.Items.Add(toolTipItem14);
            this.textScanner.SuperTip = superToolTip14;
            this.textScanner.ToolTipController = this.toolTipLicensing;
            // 
            // labelMachineID
            // 
            resources.ApplyResources(this.labelMachineID, "labelMachineID");
            this.labelMachineID.Name = "labelMachineID";
            // 
            // labelScanner
            // 
            resources.ApplyResources(this.labelScanner, "labelScanner");
            this.labelScanner.Name = "labelScanner";
            // 
            // labelVrsVersion
            // 
            resources.ApplyResources(this.labelVrsVersion, "labelVrsVersion");
            this.labelVrsVersion.Name = "labelVrsVersion";
            // 
            // simpleButtonServer
            // 
            resources.ApplyResources(this.simpleButtonServer, "simpleButtonServer");
            this.simpleButtonServer.Name = "simpleButtonServer";
            resources.ApplyResources(toolTipItem15, "toolTipItem15");
            superToolTip15.Items.Add(toolTipItem15);
            this.simpleButtonServer.SuperTip = superToolTip15;
            this.simpleButtonServer.ToolTipController = this.toolTipLicensing;
            this.simpleButtonServer.Click += new System.EventHandler(this.simpleButtonJoin_Click);
            // 
            // UserControlLicensing
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupProductIdent);
            this.Controls.Add(this.simpleButtonDeactivate);
            this.Controls.Add(this.groupLicenseInformation);
            this.Controls.Add(this.groupUserIdentification);
            this.Controls.Add(this.simpleButtonActivate);
            this.Controls.Add(this.simpleButtonManual);
            this.Controls.Add(this.simpleButtonServer);
            this.Name = "UserControlLicensing";
            this.VisibleChanged += new System.EventHandler(this.UserControlLicensing_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.groupUserIdentification)).EndInit();
            this.groupUserIdentification.ResumeLayout(false);
            this.groupUserIdentification.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLicenseInformation)).EndInit();
            this.groupLicenseInformation.ResumeLayout(false);
            this.groupLicenseInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textPartNumber3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPartNumber2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPartNumber1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textProductCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupProductIdent)).EndInit();
            this.groupProductIdent.ResumeLayout(false);
            this.groupProductIdent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textMachineID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textVrsVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textScanner.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupUserIdentification;
        private DevExpress.XtraEditors.LabelControl labelEmail;
        private DevExpress.XtraEditors.LabelControl labelCompany;
        private DevExpress.XtraEditors.LabelControl labelName;
        private DevExpress.XtraEditors.TextEdit textCompany;
        private DevExpress.XtraEditors.TextEdit textEmail;
        private DevExpress.XtraEditors.TextEdit textName;
        private DevExpress.XtraEditors.GroupControl groupLicenseInformation;
        private DevExpress.XtraEditors.TextEdit textProductCode;
        private DevExpress.XtraEditors.TextEdit textSerialNumber;
        private DevExpress.XtraEditors.LabelControl labelProductCode;
        private DevExpress.XtraEditors.LabelControl labelSerialNumber;
        private DevExpress.XtraEditors.SimpleButton simpleButtonManual;
        private DevExpress.XtraEditors.SimpleButton simpleButtonActivate;
        private DevExpress.XtraEditors.GroupControl groupProductIdent;
        private DevExpress.XtraEditors.TextEdit textMachineID;
        private DevExpress.XtraEditors.TextEdit textVrsVersion;
        private DevExpress.XtraEditors.TextEdit textScanner;
        private DevExpress.XtraEditors.LabelControl labelMachineID;
        private DevExpress.XtraEditors.LabelControl labelScanner;
        private DevExpress.XtraEditors.LabelControl labelVrsVersion;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDeactivate;
        private DevExpress.XtraEditors.TextEdit textPartNumber1;
        private DevExpress.XtraEditors.LabelControl labelPartNumber;
        private DevExpress.XtraEditors.SimpleButton simpleButtonServer;
        private DevExpress.Utils.ToolTipController toolTipLicensing;
        private DevExpress.XtraEditors.TextEdit textPartNumber3;
        private DevExpress.XtraEditors.TextEdit textPartNumber2;
        private DevExpress.XtraEditors.LabelControl labelControlPartNumberHyphen2;
        private DevExpress.XtraEditors.LabelControl labelControlPartNumberHyphen1;

    }
}
