using System;

namespace CustomActions
{
    /// <summary>
    /// Code access security policy for the add-in assemblies. The runtimes this suite runs on (.NET Framework 4
    /// and Mono) no longer apply a machine or user CAS policy: every local assembly already runs with full
    /// trust, so there are no code groups to add or remove.
    /// </summary>
    public static class CaspolSecurityPolicyCreator
    {
        public static void AddSecurityPolicy(bool machinePolicyLevel, string solutionInstallationLocation, string solutionCodeGroupName, string solutionCodeGroupDescription, string[] assemblyPaths, string[] assemblyCodeGroupNames, string[] assemblyCodeGroupDescriptions)
        {
        }

        public static void RemoveSecurityPolicy(bool machinePolicyLevel, string solutionCodeGroupName)
        {
        }
    }
}
