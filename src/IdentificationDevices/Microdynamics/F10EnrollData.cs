/*
 * Holds one enrollment slot of a user on the device: its slot number, template text and numeric
 * password, as GetUsers fills it and SetEnrollData writes it back.
 */
namespace Sellario.IdentificationDevices.Microdynamics
{
    sealed class F10EnrollData
    {
        private int backupNumber;
        private string enrollData;
        private int password;

        public int BackupNumber
        {
            get { return this.backupNumber; }
            set { this.backupNumber = value; }
        }
        public string EnrollData
        {
            get { return this.enrollData; }
            set { this.enrollData = value; }
        }
        public int Password
        {
            get { return this.password; }
            set { this.password = value; }
        }
    }
}
