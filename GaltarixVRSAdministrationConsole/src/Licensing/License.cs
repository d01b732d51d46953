using System;

namespace Galtarix.VRS.Administration.Console.Licensing {
    /// <summary>
    /// Plain holder for the licence owner and product identity. Every field starts as an empty
    /// string, so a default instance never returns null until a setter or the full constructor
    /// stores one.
    /// </summary>
    public class License {
        private string m_UserName = string.Empty;
        private string m_Company = string.Empty;
        private string m_Email = string.Empty;
        private string m_PartNumber = string.Empty;
        private string m_SerialNumber = string.Empty;
        private string m_ProductCode = string.Empty;

        /// <summary>
        /// Default constructor
        /// </summary>
        public License() { }

        /// <summary>
        /// Constructor with fields
        /// </summary>
        /// <param name="userName">License User Name</param>
        /// <param name="company">License Company</param>
        /// <param name="eMail">License EMail</param>
        /// <param name="partNumber">License Part Number</param>
        /// <param name="serialNumber">License Serial Number</param>
        /// <param name="productCode">License Product Code</param>
        public License(string userName, string company, string eMail, string partNumber, string serialNumber, string productCode) {
            // Values are stored exactly as given, with no null check, so a null argument here
            // replaces the empty-string default and later readers see null.
            m_UserName = userName;
            m_Company = company;
            m_Email = eMail;
            m_PartNumber = partNumber;
            m_SerialNumber = serialNumber;
            m_ProductCode = productCode;
        }

        #region Properties
        /// <summary>
        /// User Name from license
        /// </summary>
        public string UserName {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        /// <summary>
        /// Company from license
        /// </summary>
        public string Company {
            get { return m_Company; }
            set { m_Company = value; }
        }

        /// <summary>
        /// Email from license
        /// </summary>
        public string Email {
            get { return m_Email; }
            set { m_Email = value; }
        }

        /// <summary>
        /// Part Number from license installation
        /// </summary>
        public string PartNumber {
            get { return m_PartNumber; }
            set { m_PartNumber = value; }
        }

        /// <summary>
        /// Serial Number from license installation
        /// </summary>
        public string SerialNumber {
            get { return m_SerialNumber; }
            set { m_SerialNumber = value; }
        }

        /// <summary>
        /// Product code from license installation
        /// </summary>
        public string ProductCode {
            get { return m_ProductCode; }
            set { m_ProductCode = value; }
        }
        #endregion
    }
}
