/*
 * Holds the values of a successful login as nine public read/write properties, each passing
 * straight through to its own private backing field with no checks, conversion or side effects.
 * Callers fill it by assigning properties in any order and read them back unchanged, and nothing
 * is computed or shared between members.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Bravilia.Report.Model
{
    /// <summary>
    /// 常规登录成功
    /// </summary>
    public class LoinSuccessResult
    {
        /// <summary>
        /// Plain int, so a new instance reads 0 here until it is set, and an assigned 0 looks the
        /// same as an unset value.
        /// </summary>
        private int inSourceField;

        private int iUserTypeField;

        /// <summary>
        /// Nullable, unlike the two int fields above, so a missing value stays null instead of
        /// defaulting to 0 and can be told apart from an assigned 0.
        /// </summary>
        private System.Nullable<int> iEmployeTypeField;

        private string logidField;

        /// <summary>
        /// Holds whatever string is assigned, and this class applies no hashing or masking, so the
        /// value read back is exactly the value set.
        /// </summary>
        private string passwordField;

        private string hosNameField;

        private string rolenameField;

        private string roletypeField;

        /// <summary>
        /// Stored as text rather than a date type, so no parsing or format check happens here, and
        /// like every string field it is null until assigned.
        /// </summary>
        private string passwordtimeField;

        /// <remarks/>
        public int inSource
        {
            get
            {
                return this.inSourceField;
            }
            set
            {
                this.inSourceField = value;
            }
        }

        /// <remarks/>
        public int iUserType
        {
            get
            {
                return this.iUserTypeField;
            }
            set
            {
                this.iUserTypeField = value;
            }
        }

        /// <remarks/>
        public System.Nullable<int> iEmployeType
        {
            get
            {
                return this.iEmployeTypeField;
            }
            set
            {
                this.iEmployeTypeField = value;
            }
        }

        /// <remarks/>
        public string logid
        {
            get
            {
                return this.logidField;
            }
            set
            {
                this.logidField = value;
            }
        }

        /// <remarks/>
        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        /// <remarks/>
        public string hosName
        {
            get
            {
                return this.hosNameField;
            }
            set
            {
                this.hosNameField = value;
            }
        }

        /// <remarks/>
        public string rolename
        {
            get
            {
                return this.rolenameField;
            }
            set
            {
                this.rolenameField = value;
            }
        }

        /// <remarks/>
        public string roletype
        {
            get
            {
                return this.roletypeField;
            }
            set
            {
                this.roletypeField = value;
            }
        }

        /// <remarks/>
        public string passwordtime
        {
            get
            {
                return this.passwordtimeField;
            }
            set
            {
                this.passwordtimeField = value;
            }
        }
    }

}
