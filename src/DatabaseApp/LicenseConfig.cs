/*
 * Holds license settings as plain read/write properties over private fields, with no checks or
 * logic of its own. The fields cover how the application runs, where activation is done, whether
 * it is a demo or activated, the trial length and install date, and the distributor, customer and
 * hardware codes.
 */
using System;
using System.Reflection;
using Sellario.Drawing;

namespace Sellario.DatabaseApp
{
    [Obfuscation(Exclude = true)]
    public sealed class LicenseConfig
    {
        private AppRunMode runMode;
        public AppRunMode RunMode
        {
            get { return runMode; }
            set { runMode = value; }
        }

        private string manualActivationURL;
        public string ManualActivationURL
        {
            get { return manualActivationURL; }
            set { manualActivationURL = value; }
        }

        private string activationURL;
        public string ActivationURL
        {
            get { return activationURL; }
            set { activationURL = value; }
        }

        private bool isDemo;
        public bool IsDemo
        {
            get { return isDemo; }
            set { isDemo = value; }
        }

        private bool activated;
        public bool Activated
        {
            get { return activated; }
            set { activated = value; }
        }

        /// <summary>
        /// No range is enforced, so zero or negative values are stored as given.
        /// </summary>
        private int trialDays;
        public int TrialDays
        {
            get { return trialDays; }
            set { trialDays = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue until set, since the constructor assigns nothing.
        /// </summary>
        private DateTime installDate;
        public DateTime InstallDate
        {
            get { return installDate; }
            set { installDate = value; }
        }

        private string distributorCode;
        public string DistributorCode
        {
            get { return distributorCode; }
            set { distributorCode = value; }
        }

        private string customerCode;
        public string CustomerCode
        {
            get { return customerCode; }
            set { customerCode = value; }
        }

        private string hardwareCode;
        public string HardwareCode
        {
            get { return hardwareCode; }
            set { hardwareCode = value; }
        }
		
		/// <summary>
		/// Leaves every field at its default: strings null, both flags false, TrialDays 0,
		/// InstallDate DateTime.MinValue and RunMode the enum's zero value.
		/// </summary>
		public LicenseConfig()
		{
		}
	}
}
