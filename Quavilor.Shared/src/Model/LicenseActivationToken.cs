/*
 * Plain data for an activation token: customer and license ids, license number, an hour count, a
 * UTC creation time and results.
 */
using System;
using System.Collections.Generic;

namespace Quavilor.Shared.Model
{
	public class LicenseActivationToken
	{
		public int CustomerId { get; set; }
		public int LicenseId { get; set; }
		public string LicenseNumber { get; set; }
		public int NotAfterHours { get; set; }
		public DateTime CreateTimeUtc { get; set; }
		public List<string> Results { get; set; }
	}
}
