using System;
using System.IO;

namespace com.velvotec.env
{
	internal static class Inicfg
	{
		/// <summary>
		/// Reads TeamParmDir from config file. If not defined defaults to the given path.
		/// </summary>
		/// <param name="defaultParmDir">Fallback path</param>
		/// <returns>Team parmdir path</returns>
		public static string readTeamParmDir(string defaultParmDir)
		{
		    string configPath = Path.Combine(defaultParmDir, "velvotecgui.cfg");
		    if (File.Exists(configPath))
		    {
		        string[] lines = File.ReadAllLines(configPath);
		        foreach(string line in lines) {
		            if(line.StartsWith("profilePathChars=", StringComparison.OrdinalIgnoreCase)) {
		                return line.Substring(17).Trim();
		            }
		        }
		    }
		    return defaultParmDir;
		}
	}
}
