/*
 * Converts between numeric ids and formatted customer and license number strings. A customer
 * number is "X" plus the id zero-padded to nine digits, and reading it back parses the last nine
 * characters without checking the first one. A license number is 25 characters shown as five
 * upper-case groups of five joined by '-', 29 characters in all. Errors come back as -1 or -2, or
 * the string "-1", not as exceptions.
 */
namespace Quavilor.Shared
{
	public static class Extensions
	{
		/// <returns>
		/// -1: wrong length
		/// -2: failed to parse
		/// >0: users id
		/// </returns>
		public static int FromCustomerNumber(this string customerNumber)
		{
			if (string.IsNullOrEmpty(customerNumber) || customerNumber.Length != 10)
			{
				return -1;
			}
			// Substring(1, 9) skips the first character unchecked, so "Y000000042" also gives 42.
			if (!int.TryParse(customerNumber.Substring(1, 9), out int customerId))
			{
				return -2;
			}
			return customerId;
		}

		public static string ToCustomerNumber(this int CustomerId)
		{
			// 42 gives "X000000042"; an id of ten or more digits makes 11 or more characters,
			// which FromCustomerNumber rejects with -1.
			return "X" + CustomerId.ToString().PadLeft(9, '0');
		}

		public static string ToParentNumber(this int ParentId)
		{
			if (ParentId == 0) return "---";

			return ParentId.ToCustomerNumber();
		}


		/// <returns>
		/// -1: wrong length
		/// </returns>
		public static string FromLicenseNumber(this string licenseNumber)
		{
			var number = licenseNumber;
			// Length is read without a null check, so a null input throws here.
			if (number.Length != 29)
			{
				return "-1";
			}

			return number.Replace("-", "").ToLower();
		}

		public static string ToLicenseNumber(this string licenseNumber)
		{
			var number = licenseNumber;
			if (number.Length != 25)
			{
				return "-1";
			}
			char sep = '-';

			return number.Substring(0, 5).ToUpper() + sep +
				number.Substring(5, 5).ToUpper() + sep +
				number.Substring(10, 5).ToUpper() + sep +
				number.Substring(15, 5).ToUpper() + sep +
				number.Substring(20, 5).ToUpper();
		}


	}
}
