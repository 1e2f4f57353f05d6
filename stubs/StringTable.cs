// Stand-in for the obfuscator's table of the program's hidden strings: it decodes nothing and
// returns a placeholder made from the key.
namespace vJiGl01UUJfXfNWas3
{
	internal static class StringTable
	{
		/// <summary>
		/// The placeholder for key, such as "[6336]".
		/// </summary>
		public static string KX0HrYNeb(int key)
		{
			return "[" + key + "]";
		}
	}
}
