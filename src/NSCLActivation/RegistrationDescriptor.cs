/*
 * Value type carrying one installation's company, machine id, serial number, user name and
 * version.
 */
namespace NSCLActivation
{
	public struct RegistrationDescriptor
	{
		public string CompanyName { get; set; }
		public string MachineId { get; set; }
		public string SerialNumber { get; set; }
		public string UserName { get; set; }
		public string Version { get; set; }
	}
}
