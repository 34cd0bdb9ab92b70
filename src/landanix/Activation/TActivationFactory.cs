/*
 * Copies the four licence inputs into its own TActivation and returns the generated code; that
 * instance keeps those values afterwards.
 */
using System;

namespace landanix.Activation
{
	public class TActivationFactory
	{
		public TActivation _Activation = new TActivation();

		public TActivationFactory()
		{
		}

		public string GenerateActivationCode(string ASerialNumber, string ACompanyName, string AMachineID,
				DateTime AExpirationDate)
		{
			_Activation.CompanyName = ACompanyName;
			_Activation.SerialNumber = ASerialNumber;
			_Activation.MachineID = AMachineID;
			_Activation.ExpirationDate = AExpirationDate;

			return _Activation.GenerateActivationCode();
		}
	}
}
