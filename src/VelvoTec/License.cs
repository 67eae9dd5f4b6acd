/*
 * Holds a licensee's name fields, license type, key and upgrade limit, and checks the key against
 * a checksum computed from those fields. The path constructor reads one pipe-separated line from a
 * tool-specific file in the given directory, or from license.cfg there; the other constructor
 * takes the values directly. checklicenseKeyOK tries a key bound to toolName, then one without it,
 * setting isUniversalLicense and the text getCheckMessage returns. storeLicensePersistent writes
 * the same line format to a file chosen by that flag, and the five-argument getKey adds the
 * upgrade cutoff against the built-in release date.
 */
using TellaLin;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace VelvoTec
{
    public class License
    {
        /// <summary>
        /// Reset and set only by checklicenseKeyOK; storeLicensePersistent uses it to choose
        /// license.cfg over the tool file, so the check must run before storing.
        /// </summary>
        public  bool isUniversalLicense = false;
        public  string firstName = "";
        public  string name = "";
        public  string licenseType = "";
        public  string key = "";
        /// <summary>
        /// Compared as text, not parsed as a date; a blank value means no upgrade cutoff and adds
        /// nothing to the key.
        /// </summary>
        public  string upgradeLimit = "";
        public  string toolName = "";

        private string releaseDate = "2026-03-08";
        /// <summary>
        /// Last status text, set by readlicenseInfo when no file is found and by each
        /// checklicenseKeyOK call.
        /// </summary>
        private string msg = "";
        /// <summary>
        /// Starts as the directory and ends as the path of the last file opened or tried.
        /// </summary>
        private string licenseFileName = "";

        public License(string dir, string tool)
        {
            licenseFileName = dir;
            toolName = tool;
            // Reads from disk during construction; IO errors other than a missing file are not
            // caught on the way out.
            readlicenseInfo(dir);
        }

        /// <summary>
        /// Builds a license from given values without reading any file, for example a key just
        /// entered that is then checked and stored.
        /// </summary>
        public License(string p_firstname, string p_name, string p_licenseType,
            string p_key, string p_upgradeLimit, string tool)
        {
            firstName = p_firstname;
            name = p_name;
            licenseType = p_licenseType;
            key = p_key;
            upgradeLimit = p_upgradeLimit;
            toolName = tool;
        }

        // ---------------------------------------------------------------
        // Read / Write
        // ---------------------------------------------------------------

        private Boolean readlicenseInfo(string licenseDirName)
        {
            // Returns true once a file has been opened; a missing directory returns false and
            // leaves msg unchanged.
            Boolean ret = false;
            if (System.IO.Directory.Exists(licenseDirName))
            {
                // Try tool-specific license file first
                String toolFileName = getToolLicenseFileName();
                // The tool file wins: when it opens, its first line is used and license.cfg is not
                // read.
                if (!string.IsNullOrEmpty(toolFileName))
                {
                    try
                    {
                        licenseFileName = System.IO.Path.Combine(licenseDirName, toolFileName);
                        using (System.IO.StreamReader r = new System.IO.StreamReader(licenseFileName))
                        {
                            ret = true;
                            String registrierdaten = r.ReadLine();
                            // Only the first line is read; an empty file gives null, which
                            // RestoreLicenseInfo ignores, so the fields keep their values.
                            RestoreLicenseInfo(registrierdaten);
                            r.Close();
                            return ret;
                        }
                    }
                    catch (System.IO.FileNotFoundException) { }
                }

                // Fall back to generic license.cfg
                try
                {
                    licenseFileName = System.IO.Path.Combine(licenseDirName, "license.cfg");
                    using (System.IO.StreamReader r = new System.IO.StreamReader(licenseFileName))
                    {
                        ret = true;
                        String registrierdaten = r.ReadLine();
                        RestoreLicenseInfo(registrierdaten);
                        r.Close();
                    }
                }
                catch (System.IO.FileNotFoundException)
                {
                    msg = "License File not found.";
                }
            }
            return ret;
        }

        private String getToolLicenseFileName()
        {
            // Null means there is no tool file, so callers fall back to license.cfg.
            if (string.IsNullOrEmpty(toolName)) return null;
            switch (toolName)
            {
                case "Notepad": return "license_npp.cfg";
                case "VSCode":  return "license_vscode.cfg";
                case "SSMS18":  return "license_ssms18.cfg";
                case "SSMS21":  return "license_ssms21.cfg";
                // Four tool names map to fixed file names; any other is lower-cased, e.g. Foo
                // gives license_foo.cfg.
                default:        return "license_" + toolName.ToLower() + ".cfg";
            }
        }

        public void storeLicensePersistent()
        {
            // Set before the write, so the flag stays set even if writing fails.
            IniFile.setBoolParm("EULA.Checked", true);

            string saveLicFileName;
            // Writes under IniFile.SharedLicensePath, which may differ from the directory the path
            // constructor read from.
            if (isUniversalLicense)
                saveLicFileName = System.IO.Path.Combine(IniFile.SharedLicensePath, "license.cfg");
            else
            {
                string toolLicFile = getToolLicenseFileName();
                saveLicFileName = System.IO.Path.Combine(IniFile.SharedLicensePath,
                    toolLicFile ?? "license.cfg");
            }

            // Each field is followed by a pipe, e.g. A|B|C|D|E|, the format RestoreLicenseInfo
            // splits; a pipe inside a field would shift every later field.
            string registrierdaten = firstName + "|" + name + "|" + licenseType + "|"
                + key + "|" + upgradeLimit + "|";

            // Write errors are swallowed, so the caller gets no sign that nothing was saved.
            try
            {
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(saveLicFileName))
                {
                    file.WriteLine(registrierdaten);
                    file.Close();
                }
            }
            catch (Exception) { }
        }

        private void RestoreLicenseInfo(string p_regKeys)
        {
            if (p_regKeys == null) return;

            List<string> regKeys = new List<string>();
            regKeys.Add("|");
            // The escaped single delimiter gives the pattern (\|); the capturing group makes
            // Regex.Split keep each pipe as its own element.
            String delim = "(" + string.Join("|",
                regKeys.Select(d => Regex.Escape(d)).ToArray()) + ")";

            String[] s = Regex.Split(p_regKeys, delim);
            int z = 1;
            // Pipes are skipped and the rest numbered from 1: A|B||D|E| splits into A, |, B, |,
            // empty, |, D, |, E, |, empty, so licenseType becomes empty and the trailing sixth
            // piece is ignored. Fields missing from a short line keep their prior values.
            foreach (String t in s)
            {
                if (!t.Equals("|"))
                {
                    if (z == 1) firstName = t;
                    if (z == 2) name = t;
                    if (z == 3) licenseType = t;
                    if (z == 4) key = t;
                    if (z == 5) upgradeLimit = t;
                    z++;
                }
            }
        }

        // ---------------------------------------------------------------
        // Validation
        // ---------------------------------------------------------------

        public bool checklicenseKeyOK()
        {
            bool keyOK = false;
            isUniversalLicense = false;

            // Tool-bound check: toolName is prefixed to licenseType, so the tool name feeds into
            // the checksum.
            string mykey = getKey(firstName, name, toolName + licenseType, upgradeLimit);
            if (key.Equals(mykey))
            {
                // Recomputed with the release date only to learn whether the upgrade cutoff has
                // passed; the returned key is not compared again.
                string releaseCheck = getKey(firstName, name, toolName + licenseType,
                    upgradeLimit, releaseDate);
                if (releaseCheck.Equals("Update Expired"))
                    msg = "Free Upgrade Period expired";
                else
                {
                    keyOK = true;
                    isUniversalLicense = false;
                    msg = "License Info OK";
                }
            }
            else
            {
                // Try universal license
                mykey = getKey(firstName, name, licenseType, upgradeLimit);
                // Universal check: the same checksum without the tool name, reached only when the
                // tool-bound key fails; with an empty toolName both keys are identical and the
                // tool branch wins.
                if (key.Equals(mykey))
                {
                    string releaseCheck = getKey(firstName, name, licenseType,
                        upgradeLimit, releaseDate);
                    if (releaseCheck.Equals("Update Expired"))
                        msg = "Free Upgrade Period expired";
                    else
                    {
                        keyOK = true;
                        isUniversalLicense = true;
                        msg = "License Info OK";
                    }
                }
                else
                    msg = "License Info not OK";
            }
            return keyOK;
        }

        public string getCheckMessage()
        {
            return msg;
        }

        // ---------------------------------------------------------------
        // Key generation
        // ---------------------------------------------------------------

        public string getKey(string firstName, string name, string licenseType, string freeUpdateLimit)
        {
            // Each of the three fields, plus the upgrade limit when non-blank, is trimmed and
            // wrapped as fixed word, text, fixed word, reversed text; each character code times
            // its 1-based position is added to one running int that is not reset between fields.
            // The sum's digits reversed form the middle part, and six letters come from its
            // remainders mod 16, 11, 13, 17, 7 and 10 plus 65. E.g. sum 1000 gives IkM-0001-OgA.
            int key = 0;
            string sToCrypt;
            char[] arCh;

            sToCrypt = firstName.Trim();
            arCh = sToCrypt.ToCharArray();
            Array.Reverse(arCh);
            string reverse = new string(arCh);
            sToCrypt = "velvotec" + sToCrypt + "velvotec" + reverse;
            for (int i = 0; i < sToCrypt.ToString().Length; i++)
                key = key + sToCrypt[(int)i] * ((int)i + 1);

            sToCrypt = name.Trim();
            arCh = sToCrypt.ToCharArray();
            Array.Reverse(arCh);
            reverse = new string(arCh);
            sToCrypt = "velvotec" + sToCrypt + "velvotec" + reverse;
            for (int i = 0; i < sToCrypt.ToString().Length; i++)
                key = key + sToCrypt[(int)i] * ((int)i + 1);

            sToCrypt = licenseType.Trim();
            arCh = sToCrypt.ToCharArray();
            Array.Reverse(arCh);
            reverse = new string(arCh);
            sToCrypt = "velvotec" + sToCrypt + "velvotec" + reverse;
            for (int i = 0; i < sToCrypt.ToString().Length; i++)
                key = key + sToCrypt[(int)i] * ((int)i + 1);

            sToCrypt = freeUpdateLimit.Trim();
            if (sToCrypt.Length > 0)
            {
                arCh = sToCrypt.ToCharArray();
                Array.Reverse(arCh);
                reverse = new string(arCh);
                sToCrypt = "velvotec" + sToCrypt + "velvotec" + reverse;
                for (int i = 0; i < sToCrypt.ToString().Length; i++)
                    key = key + sToCrypt[(int)i] * ((int)i + 1);
            }

            // In an unchecked context a very large sum wraps; a negative sum would put its minus
            // sign last after reversal.
            arCh = key.ToString().ToCharArray();
            Array.Reverse(arCh);
            reverse = new String(arCh);

            string result = reverse;
            string startCode = ((char)(key % 16 + 65)).ToString().ToUpper();
            string middleCode = ((char)(key % 11 + 65)).ToString().ToLower();
            string endCode = ((char)(key % 13 + 65)).ToString().ToUpper();
            string lastCode = ((char)(key % 17 + 65)).ToString().ToUpper();
            string lastcode2 = ((char)(key % 7 + 65)).ToString().ToLower();
            string lastcode3 = ((char)(key % 10 + 65)).ToString().ToUpper();

            return startCode + middleCode + endCode + "-" + result + "-" +
                   lastCode + lastcode2 + lastcode3;
        }

        public string getKey(string firstName, string name, string licenseType,
            string freeUpdateLimit, string releaseDate)
        {
            // Repeats the four-argument checksum step for step, so any key it returns equals that
            // method's result for the same input.
            int key = 0;
            string sToCrypt;
            char[] arCh;

            sToCrypt = firstName.Trim();
            arCh = sToCrypt.ToCharArray();
            Array.Reverse(arCh);
            string reverse = new string(arCh);
            sToCrypt = "velvotec" + sToCrypt + "velvotec" + reverse;
            for (int i = 0; i < sToCrypt.ToString().Length; i++)
                key = key + sToCrypt[(int)i] * ((int)i + 1);

            sToCrypt = name.Trim();
            arCh = sToCrypt.ToCharArray();
            Array.Reverse(arCh);
            reverse = new string(arCh);
            sToCrypt = "velvotec" + sToCrypt + "velvotec" + reverse;
            for (int i = 0; i < sToCrypt.ToString().Length; i++)
                key = key + sToCrypt[(int)i] * ((int)i + 1);

            sToCrypt = licenseType.Trim();
            arCh = sToCrypt.ToCharArray();
            Array.Reverse(arCh);
            reverse = new string(arCh);
            sToCrypt = "velvotec" + sToCrypt + "velvotec" + reverse;
            for (int i = 0; i < sToCrypt.ToString().Length; i++)
                key = key + sToCrypt[(int)i] * ((int)i + 1);

            sToCrypt = freeUpdateLimit.Trim();
            if (sToCrypt.Length > 0)
            {
                arCh = sToCrypt.ToCharArray();
                Array.Reverse(arCh);
                reverse = new string(arCh);
                sToCrypt = "velvotec" + sToCrypt + "velvotec" + reverse;
                for (int i = 0; i < sToCrypt.ToString().Length; i++)
                    key = key + sToCrypt[(int)i] * ((int)i + 1);
            }

            arCh = key.ToString().ToCharArray();
            Array.Reverse(arCh);
            reverse = new String(arCh);

            string result = reverse;
            string startCode = ((char)(key % 16 + 65)).ToString().ToUpper();
            string middleCode = ((char)(key % 11 + 65)).ToString().ToLower();
            string endCode = ((char)(key % 13 + 65)).ToString().ToUpper();
            string lastCode = ((char)(key % 17 + 65)).ToString().ToUpper();
            string lastcode2 = ((char)(key % 7 + 65)).ToString().ToLower();
            string lastcode3 = ((char)(key % 10 + 65)).ToString().ToUpper();

            string key3;
            // A blank limit means no cutoff, so the key is returned unchanged.
            if (freeUpdateLimit.Trim().Equals(""))
                key3 = startCode + middleCode + endCode + "-" + result + "-" +
                       lastCode + lastcode2 + lastcode3;
            else
            {
                // Text comparison: the key survives only if releaseDate sorts strictly before the
                // limit; equal strings give 0 and so Update Expired, the result checklicenseKeyOK
                // tests for.
                if (releaseDate.CompareTo(freeUpdateLimit) < 0)
                    key3 = startCode + middleCode + endCode + "-" + result + "-" +
                           lastCode + lastcode2 + lastcode3;
                else
                    key3 = "Update Expired";
            }

            return key3;
        }
    }
}
