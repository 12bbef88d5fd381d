/*
 * Static, stateless helpers for paths, filenames and NHI checks; GetSerialIdFromFilenamePath
 * builds on GetFilenamFromPath, and ValidateNHI checks the NHI format and its check digit.
 */
using System;

namespace Cobasb101Stub.BusinessObjects
{
    static class Utils
    {


        /// <summary>
        /// Splits on both slash and backslash, so either separator style works, then returns the
        /// last segment; a path with no separator comes back whole.
        /// </summary>
        public static string GetFilenamFromPath(string filenamePath)
        {
            string[] l_results = filenamePath.Split(new char[] { '/', '\\' });
            return l_results[l_results.Length-1];
        }


        public static string GetSerialIdFromFilenamePath(string filenamePath)
        {
            string filename = GetFilenamFromPath(filenamePath);
            // Takes the fourth underscore-separated part and drops everything from its first dot,
            // so a_b_c_123.xml gives 123; a name with fewer than three underscores throws
            // IndexOutOfRangeException.
            return filename.Split(new char[] { '_' })[3].Split(new char[] { '.' })[0];
           
        }


        /// <summary>
        /// Returns true for the two fixed bypass values, for three letters plus four digits whose
        /// last digit matches the computed check digit, and for ___ followed by four digits.
        /// </summary>
        public static bool ValidateNHI(String this_nhi)
        {
            int a = 0, b = 0, c = 0;
            int x;
            bool success = true;

            // Uppercasing first lets lowercase input match the alphabet below and the two bypass
            // values, so zzz9999 also passes unchecked.
            this_nhi = this_nhi.ToUpper();

            if (this_nhi.Trim() == "")
            {
                // an empty NHI is not valid
                return false;
            }
            //test NHI's for Testing mode
            if (this_nhi != "ZZZ9999" && this_nhi != "ABC1234")
            {


                // Any other length fails, and the length counts surrounding spaces, because only
                // the empty test trims.
                if (this_nhi.Length == 7)
                {



                    const string alpha = "ABCDEFGHJKLMNPQRSTUVWXYZ";

                    // A letter outside the alphabet clears success, but the loop still visits all
                    // three positions.
                    for (int w = 0; w < 3; w++)
                    {
                        if (alpha.IndexOf(this_nhi.ToCharArray()[w]) < 0)
                        {
                            success = false;
                        }
                        else
                        { // letter is valid
                            for (int z = 0; z < alpha.Length; z++)
                            {
                                if (this_nhi.ToCharArray()[w] == alpha.ToCharArray()[z])
                                {
                                    if (w == 0) { a = z + 1; }
                                    else if (w == 1) { b = z + 1; }
                                    else if (w == 2) { c = z + 1; }
                                }
                            }
                        }
                    }
                    if (success)
                    { // the last 4 characters must be digits
                        if (!Int32.TryParse(this_nhi.Substring(3, 4), out x))
                        {
                            success = false;
                        }
                    }

                    if (success)
                    {//check remainder
                        // Weights 7, 6 and 5 apply to the letter values and 4, 3 and 2 to the
                        // first three digits; for AAA1116 the sum is 18 + 9 = 27, 27 % 11 is 5, so
                        // the expected check digit is 11 - 5 = 6, which matches the last digit.
                        int remainder = ((a * 7) + (b * 6) + (c * 5) + (Int32.Parse(this_nhi.ToCharArray()[3].ToString()) * 4) + (Int32.Parse(this_nhi.ToCharArray()[4].ToString()) * 3) + (Int32.Parse(this_nhi.ToCharArray()[5].ToString()) * 2)) % 11;
                        if (remainder != 0)
                        {
                            int check = 11 - remainder;
                            if (check == 10)
                            {
                                remainder = 0;
                            }
                            else
                            { remainder = check; }
                        }
                        else
                        {
                            // No check digit fits a remainder of zero, so the NHI is not valid.
                            success = false;
                        }
                        if (!(remainder == Int32.Parse(this_nhi.ToCharArray()[6].ToString())))
                        {
                            success = false;
                        }


                    }
                    if (!success)
                    {
                        // Reached for any seven-character value that failed the checks above, so
                        // ___ with four digits passes even though the underscore is not in the
                        // alphabet.
                        if (Int32.TryParse(this_nhi.Substring(3, 4), out x) && (this_nhi.Substring(0, 3) == "___"))
                        { //check for test NHIs
                            success = true;
                        }
                    }


                }
                else
                {
                    success = false;
                }
            }
            return success;

        }


    }
}
