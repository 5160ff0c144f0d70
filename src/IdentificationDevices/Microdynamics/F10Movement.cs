/*
 * Plain holder of one attendance log record: a user number, a verification mode number and a
 * timestamp. Each value has a get/set property with no checks, so any int or DateTime is accepted.
 */
using System;

namespace Sellario.IdentificationDevices.Microdynamics
{
    /// <summary>
    /// One record of the terminal's attendance log, as F10Manager.ReadAllMovements reads it.
    /// </summary>
    sealed class F10Movement
    {
        private int userId;
        private int verificationMode;
        private DateTime date;

        public int UserId
        {
            get { return this.userId; }
            set { this.userId = value; }
        }
        public int VerificationMode
        {
            get { return this.verificationMode; }
            set { this.verificationMode = value; }
        }
        /// <summary>
        /// A full DateTime, so it carries the time of day as well as the date.
        /// </summary>
        public DateTime Date
        {
            get { return this.date; }
            set { this.date = value; }
        }
    }
}
