namespace Galtarix.VRS.Administration.Console.Licensing
{
	/// <summary>
	/// The states of the license installation, as LicenseState works them out.
	/// Uninitialized is the default, held until the first state update.
	/// </summary>
	public enum TheLicenseState
	{
		Uninitialized,
		Active,
		GracePeriod,
		NotRegisteredExpired,
		KcInstalled,
		None,
		NotActiveNotInGrace,
		ActiveExpired
	}
}
