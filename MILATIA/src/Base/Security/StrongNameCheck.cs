/*
 * Verifies that the assemblies involved in a call carry the same public key as the assembly
 * containing this code, throwing StrongNameException on a mismatch or a missing key. CheckAssembly
 * always compares the executing and entry assemblies, and compares the calling assembly only when
 * its public key token does not begin with the bytes in _msKey. Check reads each assembly's name
 * and key once and keeps them in a static cache shared by all calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using MILATIA.Base.Exceptions;
using MILATIA.Enums;

namespace MILATIA.Base.Security
{
    public class StrongNameCheck
    {
        private static byte[] _msKey = new byte[] { 0xb7, 0x7a, 0x5c, 0x56, 0x19, 0x34, 0xe0, 0x89 };
        /// <summary>
        /// Keyed by Assembly; entries are added but never removed, and PublicKeyToken holds the
        /// full public key from GetPublicKey, not the token.
        /// </summary>
        private static Dictionary<Assembly, AssemblyInformation> assemblyCache = new Dictionary<Assembly, AssemblyInformation>();

        private class AssemblyInformation
        {
            public AssemblyName AssemblyName { get; set; }
            public byte[] PublicKeyToken { get; set; }
        }

        public static void CheckAssembly(Assembly executingAssembly, Assembly callingAssembly, Assembly entryAssembly)
        {
            // Any null argument ends the check before anything is compared.
            if (executingAssembly == null || callingAssembly == null || entryAssembly == null)
            {
                throw new NullReferenceException();
            }

            // The reference point is the assembly containing this class, not any of the three
            // arguments.
            Assembly baseAssembly = Assembly.GetExecutingAssembly();

            bool CheckBasewithExecuting = true;
            bool CheckBasewithEntry = true;
            // Evaluated up front, so an exception from IsMsAssembly is thrown before any
            // comparison.
            bool CheckBasewithCalling = !IsMsAssembly(callingAssembly);
            bool CheckFNL = true;

            // The lowercase flags record which comparisons are done; with the settings above the
            // first two blocks always run, and the third runs exactly when CheckBasewithCalling is
            // true.
            bool checkBaseExecutingAss = !CheckBasewithExecuting;
            bool checkBaseEntryAss = !CheckBasewithEntry;
            bool checkBaseCallingAss = !CheckBasewithCalling;
            bool checkFnl = !CheckFNL;

            if ((!checkBaseExecutingAss || !checkBaseEntryAss) & CheckBasewithExecuting & CheckBasewithEntry)
            {
                if (!Check(baseAssembly, executingAssembly))
                    throw new StrongNameException(EError.srvErrFNK_AssemblyMismatch, Assembly.GetExecutingAssembly(), executingAssembly);

                checkBaseExecutingAss = true;
                checkBaseEntryAss = true;
            }

            if ((!checkBaseExecutingAss || !checkFnl) & CheckBasewithExecuting & CheckFNL)
            {
                if (!Check(baseAssembly, entryAssembly))
                    throw new StrongNameException(EError.srvErrFNK_AssemblyMismatch, Assembly.GetExecutingAssembly(), entryAssembly);

                checkBaseExecutingAss = true;
                checkFnl = true;
            }

            if ((!checkBaseExecutingAss || !checkBaseCallingAss) & CheckBasewithExecuting & CheckBasewithCalling)
            {
                if (!Check(baseAssembly, callingAssembly))
                    throw new StrongNameException(EError.srvErrFNK_AssemblyMismatch, Assembly.GetExecutingAssembly(), callingAssembly);

                checkBaseExecutingAss = true;
                checkBaseCallingAss = true;
            }
        }



        /// <summary>
        /// Returns true only when both public keys have the same length and equal bytes; a missing
        /// token raises NullReferenceException and a missing key raises StrongNameException marked
        /// unsigned.
        /// </summary>
        private static bool Check(Assembly ass1, Assembly ass2)
        {
            bool blnResult = false;
            if (ass1 == null || ass2 == null)
            {
                throw new NullReferenceException();
            }

            AssemblyName assName1, assName2;
            byte[] pk1, pk2;

            // A cached name and key are reused when the assembly was seen before; otherwise
            // GetName runs and the result is stored before comparing.
            if (assemblyCache.ContainsKey(ass1))
            {
                assName1 = assemblyCache[ass1].AssemblyName;
                pk1 = assemblyCache[ass1].PublicKeyToken;
            }
            else
            {
                assName1 = ass1.GetName();
                pk1 = assName1.GetPublicKey();
                AssemblyInformation ai = new AssemblyInformation();
                ai.AssemblyName = assName1;
                ai.PublicKeyToken = pk1;
                assemblyCache.Add(ass1, ai);
            }

            if (assemblyCache.ContainsKey(ass2))
            {
                assName2 = assemblyCache[ass2].AssemblyName;
                pk2 = assemblyCache[ass2].PublicKeyToken;
            }
            else
            {
                assName2 = ass2.GetName();
                pk2 = assName2.GetPublicKey();
                AssemblyInformation ai = new AssemblyInformation();
                ai.AssemblyName = assName2;
                ai.PublicKeyToken = pk2;
                assemblyCache.Add(ass2, ai);
            }

            if (assName1 == null || assName2 == null)
            {
                throw new NullReferenceException();
            }

            if (assName1.GetPublicKeyToken() == null)
            {
                throw new NullReferenceException();
            }

            if (assName2.GetPublicKeyToken() == null)
            {
                throw new NullReferenceException();
            }

            if (pk1 == null)
            {
                throw new StrongNameException(EError.srvErrFNK_AssemblyUnsigned, ass1, null);
            }
            if (pk2 == null)
            {
                throw new StrongNameException(EError.srvErrFNK_AssemblyUnsigned, ass2, null);
            }

            // Keys of different length are unequal without comparing bytes, and the loop stops at
            // the first differing byte.
            if (pk1.Length == pk2.Length)
            {
                blnResult = true;
                for (int i = 0; i < pk1.Length && blnResult; i++)
                {
                    if (pk1[i] != pk2[i])
                    {
                        blnResult = false;
                    }
                }
            }

            return blnResult;
        }

        

        /// <summary>
        /// True when the first _msKey.Length bytes of the assembly's public key token equal _msKey;
        /// stops at the first differing byte.
        /// </summary>
        private static bool IsMsAssembly(Assembly ass)
        {
            AssemblyName assName = ass.GetName();
            bool blnResult = true;
            if (ass == null || assName == null || assName.GetPublicKeyToken() == null)
            {
                throw new NullReferenceException();
            }
            
            for (int i = 0; i < _msKey.Length && blnResult; i++)
            {
                if (assName.GetPublicKeyToken()[i] != _msKey[i])
                {
                    blnResult = false;
                }
            }

            return blnResult;
        }
    }
}
