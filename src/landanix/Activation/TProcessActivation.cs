/*
 * Connects the activation logic to settings stored as strings under RegistryKey, which must be set
 * before any call that reads or writes them. DoActivation either checks the stored details
 * directly or first shows a dialog prefilled from them; in both paths the outcome comes from
 * TestActivation2. The machine id is never taken from the registry but always from the local key
 * file through TActivation.
 */
using System;
using Microsoft.Win32;
using landanix.Tools.RegEdit;
using System.Windows.Forms;
using landanix.Tools.DateTimeTools;
using System.Security.Principal;
using landanix.Tools.StringHandling;
using BellaZo;

namespace landanix.Activation
{
	public class TProcessActivation
    {
		public RegistryKey RegistryKey { get; set; }
		public TActivation _Activation = new TActivation();

		//      
		//      DoActivation
		//      

		public bool DoActivation(bool testActivationDetails)
		{
			if (testActivationDetails)
			{
				return TestActivation2();
			} 
			else return ProcessActivation2();
		}
		//      
		//      GetRegistrationDescriptor
		//      
		public NSCLActivation.RegistrationDescriptor GetRegistrationDescriptor()
		{
			// Reading the machine id here can create the key file on first use.
			return new NSCLActivation.RegistrationDescriptor()
			{
				CompanyName = GetSetting("actCompanyName"),
				MachineId = _Activation.GetMachineID2(),
				SerialNumber = GetSetting("actSerialNumber"),
				UserName = CurrentUserName(),
				Version = VersionFunctions.ApplicationVersion
			};
		}
		//      
		//      LessThanDaysToExpiry
		//      
		public bool LessThanDaysToExpiry(int numberOfDays)
		{
			// Any exception reports false here, whereas a code of the wrong length reaches
			// TActivation and reports true.
			try
			{
				string actCode = GetSetting("actActivationCode");
				return _Activation.LessThanDaysToExpiry(actCode, DateTime.Today, numberOfDays);
			}
			catch
			{
				return false;
			}
		}
		//      
		//      ProcessActivation2
		//      

		public bool ProcessActivation2()
		{
			frmProcessActivation fActivation = new frmProcessActivation();

			fActivation.Activation = _Activation;

			fActivation.edtActivationCode.Text = GetSetting("actActivationCode");
			fActivation.edtSerialNumber.Text = GetSetting("actSerialNumber");
			fActivation.edtCompanyName.Text = GetSetting("actCompanyName");
			fActivation.edtMachineID.Text = _Activation.GetMachineID2();
			fActivation.lblExpirationDate.Text = GetSetting("actExpirationDate");

			// Cancelling saves nothing but still reports whether the stored details are valid.
			if (fActivation.ShowDialog() != DialogResult.OK)
			{
				return TestActivation2();
			}
			else
			{
				// Trimmed values are saved before testing so validation reads what was just
				// entered; the expiration text is stored as shown and the machine id box is not
				// saved.
				SetSetting("actActivationCode", Normalise(fActivation.edtActivationCode.Text));
				SetSetting("actSerialNumber", Normalise(fActivation.edtSerialNumber.Text));
				SetSetting("actCompanyName", Normalise(fActivation.edtCompanyName.Text));
				SetSetting("actExpirationDate", fActivation.lblExpirationDate.Text);
				return TestActivation2();
			}
		}
		//      
		//      TestActivation2
		//      
		public bool TestActivation2()
		{
			try
			{
				string actCode = GetSetting("actActivationCode");
				string serialNumber = GetSetting("actSerialNumber");
				string companyName = GetSetting("actCompanyName");


				string machineId = _Activation.GetMachineID2();

				// The stored expiration date must match the one inside the code, and the code's
				// own date must not have passed today; any failure returns false.
				DateTime actExpiration = TDateTimeTools.StringDMYToDateTime(GetSetting("actExpirationDate"));
                bool hasActCodeExpired = _Activation.HasApplicationExpired(GetSetting("actActivationCode"), DateTime.Today);

                return _Activation.IsAcitvationCodeValid(actCode, serialNumber, companyName, machineId, actExpiration) && !hasActCodeExpired;
			}
			catch
			{
				return false;
			}
		}
		private static string CurrentUserName()
		{
			try
			{
				return WindowsIdentity.GetCurrent().Name;
			}
			catch
			{
				return "Could not find user name";
			}
		}

        //
		//      GetSetting
		//      
		private string GetSetting(string ASettingName)
		{
			return TRegEdit.StringValue(RegistryKey, ASettingName, "", true);
		}
		/// <summary>
		/// Null or whitespace becomes empty; other values lose surrounding whitespace.
		/// </summary>
		private static String Normalise(String value)
        {
			return string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
        }
		//      
		//      SetSetting
		//      
		private void SetSetting(string ASettingName, string ASettingValue)
		{
			TRegEdit.AddStringValue(RegistryKey, ASettingName, ASettingValue);
		}

    }
}
