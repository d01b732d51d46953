/*
 * Wraps the activation-server proxy for license activation, deactivation, email validation and OEM
 * registration, returning a LicError and an error message. Each public call shows the wait cursor,
 * pings the server with up to three tries, makes one server call, then restores the previous
 * cursor. A failed ping, or any exception from the server call, is reported as
 * LicError.NOCONNECTION with the exception's message. Four public methods share the proxy built in
 * the constructor, while RegisterVrsOem builds its own.
 */
using System;
using Galtarix.GaltarixLicensing.KLC.com.galtarix.activate;
using System.Windows.Forms;
using Galtarix.Utility;

namespace Galtarix.GaltarixLicensing.KLC
{
    public class VRSActivationServerInterface
    {
		/// <summary>
		/// Number of ping attempts made before the server is treated as unreachable.
		/// </summary>
		private const int c_MaxPingTries = 3;
		/// <summary>
		/// Assigned to the proxy's Timeout in the constructor and in RegisterVrsOem.
		/// </summary>
		private const int c_Timeout = 30000;

		ActServer m_activationServerProxy;
        public VRSActivationServerInterface()
        {
            m_activationServerProxy = new ActServer();

			m_activationServerProxy.Timeout = c_Timeout;
        }

        /// <summary>
        /// Pings the shared proxy, returning true on the first success. Trace: failure 1 sets
        /// pingTries to 1 and sleeps; failure 2 sets it to 2 and sleeps; failure 3 makes it 3,
        /// which is not below 3, so the last exception's message is returned with false. That is at
        /// most two one-second pauses.
        /// </summary>
        private bool Ping(out string errorMessage)
        {
            int pingTries = 0;
            errorMessage = string.Empty;
            while (true)
            {
                try
                {
                    m_activationServerProxy.Ping();
                    return true;
                }
                catch (Exception ex)
                {
					if (++pingTries < c_MaxPingTries)
						System.Threading.Thread.Sleep(1000);
					else
					{
						errorMessage = ex.Message;
						return false;
					}
				}
			}
		}

        public LicError ActivateLicense(string userName, string email,
            string company, string partNumber, string serialNumber,
            string productCode, string machineID, string vrsVersion,
            string scanner, string oemName,
            out string activationCode, out string errorMessage)
        {
            activationCode = string.Empty;
			errorMessage = string.Empty;

			// Stays SUCCESS only if the ping succeeds and the server returns SUCCESS.
			LicError licErr = LicError.SUCCESS;
			// The current cursor is saved so that it can be put back on every path before
			// returning.
			Cursor currCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// ping the server
			if (!Ping(out errorMessage))
			{
				licErr = LicError.NOCONNECTION;
			}
			else
			{
				try
				{
					DateTime expireDate;
					// The expiry date that the server returns is received here but is not passed
					// back to the caller.
					licErr = m_activationServerProxy.Activate_4_10_1(userName, email,
						company,partNumber, serialNumber, productCode, machineID,
						vrsVersion, scanner, oemName,
						out expireDate,
						out activationCode, out errorMessage);
				}
				catch (Exception ex)
				{
					// Any exception from the call itself, such as a timeout, is reported the same
					// way as a failed ping.
					errorMessage = ex.Message;
					licErr = LicError.NOCONNECTION;
				}
			}

			Cursor.Current = currCursor;
			return licErr;
		}

		/// <summary>
		/// Follows the same ping, call and cursor-restore sequence as ActivateLicense. errorMessage
		/// is set first by Ping and then overwritten by the server call.
		/// </summary>
		public LicError DeactivateLicense(string serialNumber, string deactivationCode, 
            string productName,
			out string errorMessage)
		{
            LicError licErr = LicError.SUCCESS;
			Cursor currCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// ping the server
			if (!Ping(out errorMessage))
			{
				licErr = LicError.NOCONNECTION;
			}
			else
			{
				try
				{
					licErr = m_activationServerProxy.Deactivate_4_10(serialNumber,
						deactivationCode, productName, out errorMessage);
				}
				catch (Exception ex)
				{
					errorMessage = ex.Message;
					licErr = LicError.NOCONNECTION;
				}
			}

			Cursor.Current = currCursor;
			return licErr;
		}

		/// <summary>
		/// validEmail stays empty unless the server call completes and sets it.
		/// </summary>
		public LicError ValidateEmail(string serialNumber, string email, string productCode, out string validEmail, out string errorMessage)
		{
			LicError licErr = LicError.SUCCESS;
			validEmail = string.Empty;
			Cursor currCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// ping the server
			if (!Ping(out errorMessage))
			{
				licErr = LicError.NOCONNECTION;
			}
			else
			{
				try
				{
					licErr = m_activationServerProxy.ValidateEmail(serialNumber, email, productCode, out validEmail, out errorMessage);
				}
				catch (Exception ex)
				{
					errorMessage = ex.Message;
					licErr = LicError.NOCONNECTION;
				}
			}

			Cursor.Current = currCursor;
			return licErr;
		}

		/// <summary>
		/// Asks the server to reset the email-validation state for this serial number and email.
		/// Any failure is reported as NOCONNECTION.
		/// </summary>
		public LicError ResetIsValidEmail(string serialNumber, string email, out string errorMessage)
		{
			LicError licErr = LicError.SUCCESS;
			errorMessage = string.Empty;

			Cursor currCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// ping the server
			if (!Ping(out errorMessage))
			{
				licErr= LicError.NOCONNECTION;
			}
			else
			{
				try
				{
					licErr = m_activationServerProxy.ResetIsValidEmail(serialNumber, email, out errorMessage);
				}
				catch (Exception ex)
				{
					errorMessage = ex.Message;
					licErr = LicError.NOCONNECTION;
				}
			}

			Cursor.Current=currCursor;
			return licErr;
		}

        /// <summary>
        /// Does the same retry as the parameterless Ping, but against the proxy passed in, so that
        /// RegisterVrsOem can use its own proxy.
        /// </summary>
        private bool Ping(out string errorMessage, Galtarix.GaltarixLicensing.KLC.com.galtarix.activate.ActServer actServer)
        {
            int pingTries = 0;
            errorMessage = string.Empty;
            while (true)
            {
                try
                {
                    actServer.Ping();
                    return true;
                }
                catch (Exception ex)
                {
                    if (++pingTries < c_MaxPingTries)
                        System.Threading.Thread.Sleep(1000);
                    else
                    {
                        errorMessage = ex.Message;
                        return false;
                    }
                }
            }
        }

		/// <summary>
		/// Registers an OEM installation through a new proxy rather than the shared field. It
		/// applies the same timeout to that proxy.
		/// </summary>
		public LicError RegisterVrsOem(string userName, string company, string email, string oemName, string vrsVersion, 
            string scanner, string machineID, string userLocale, 
            out string registrationString, out string registrationCode, out string errorMessage)
		{
            ActServer activationServerProxy = new ActServer();
            activationServerProxy.Timeout = c_Timeout;

            registrationString = string.Empty;
            registrationCode = string.Empty;
            errorMessage = string.Empty;
			
			Cursor currCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

            LicError licErr = LicError.SUCCESS;

            if (!Ping(out errorMessage, activationServerProxy))
            {
                licErr = LicError.NOCONNECTION;
            }
            else
            {
                try
                {
                    // Fixed values are sent with every registration. The caller cannot change
                    // them.
                    string rafType = "Galtarix VRS";
                    string retainActivationFailures = "N";

                    // The server returns the code before the string, which is the reverse of this
                    // method's out-parameter order.
                    licErr = activationServerProxy.Register_OEM(userName, company, email, oemName, vrsVersion,
                        scanner, machineID, rafType, retainActivationFailures, userLocale,
                        out registrationCode, out registrationString, out errorMessage);
                }
                catch(Exception ex)
                {
                    errorMessage = ex.Message;
                    licErr = LicError.NOCONNECTION;
                }
            }

			Cursor.Current = currCursor;
			return licErr;
		}
    }
}
