/*
 * The slot table that every ch accessor reads, and xj, which the accessors call for a slot that is
 * still empty. The table data does not ship with this source, so xj decodes nothing and returns
 * null; every accessor therefore returns null. axe and ayi are two more accessors in the same
 * shape, for the slots that PatchUrl.Image reads.
 */
namespace f
{
	internal partial class ch
	{
		/// <summary>
		/// One entry per slot; slot 1112 (boh) is the highest one read, so the table holds 1113.
		/// </summary>
		internal static readonly string[] xi = new string[1113];

		/// <summary>
		/// Would decode count entries from start for the slot; with no table data it returns null
		/// and leaves the slot empty.
		/// </summary>
		internal static string xj(int slot, int start, int count)
		{
			return null;
		}

		public static string axe()
		{
			// The start and count of this slot are not known here, so 0 and 0 are passed.
			return ch.xi[667] ?? ch.xj(667, 0, 0);
		}

		public static string ayi()
		{
			return ch.xi[697] ?? ch.xj(697, 0, 0);
		}
	}
}
