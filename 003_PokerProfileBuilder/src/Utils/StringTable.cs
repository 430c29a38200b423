/*
 * Gives static access to the PokerProfileBuilder.Strings resources of the executing assembly. The
 * ResourceManager is created on first use.
 */
using System.Reflection;
using System.Resources;
using System.Text;

namespace PokerProfileBuilder.Utils
{
	/// <summary>
	/// Provides access to the string resources of the application.
	/// </summary>
	class StringTable
	{
		private static ResourceManager stringTable;
		private StringTable()
		{}
	
		public static ResourceManager getStringTable()
		{
			if (stringTable == null)
			{
				stringTable = new ResourceManager("PokerProfileBuilder.Strings", Assembly.GetExecutingAssembly());
	
			}
			return stringTable;
		}
	
		public static string getFormatedString(string stringId, params object[] arg) {
			StringBuilder sb = new StringBuilder();
	
			// GetString returns null for an unknown id, which makes AppendFormat throw
			// ArgumentNullException.
			sb.AppendFormat(getStringTable().GetString(stringId), arg);
	
			return sb.ToString();
		}
		
		public static string getString(string stringId)
		{
			return getStringTable().GetString( stringId );
		}
	}
}
