namespace Brarevel
{
	/// <summary>
	/// The server's appointment status as the home menu reads it: Open is an appointment under
	/// way (AppointmentService.Status.Start), whose timer counts down from its start date.
	/// </summary>
	public enum AppointmentStatus
	{
		Open = 1
	}
}
