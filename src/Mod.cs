/*
 * On submodule load, appends to a text file and the debug output a report of every method Harmony
 * has patched so far, listing the owners of each patch kind.
 */
using HarmonyLib;
using System;
using System.IO;
using TaleWorlds.Library;
using TaleWorlds.MountAndBlade;

namespace HarmonySummary
{
    public class Mod : MBSubModuleBase
    {
        private static readonly Harmony harmony = new Harmony("ca.valrorix.bannerlord.HarmonySummary");

        protected override void OnSubModuleLoad()
        {
            Log(new string('=', 50));
            Log($"Startup {DateTime.Now.ToShortTimeString()}");
            // Only patches applied before this submodule loads appear, since the list is read once
            // here.
            Harmony.GetAllPatchedMethods().Do(x =>
            {
                Log(x.FullDescription() ?? "");
                Log("  Prefixes:");
                Harmony.GetPatchInfo(x).Prefixes.Do(p => Log($"    {p.owner}"));
                Log("  Postfixes:");
                Harmony.GetPatchInfo(x).Postfixes.Do(p => Log($"    {p.owner}"));
                Log("  Transpilers:");
                Harmony.GetPatchInfo(x).Transpilers.Do(p => Log($"    {p.owner}"));
                Log("  Finalizers:");
                Harmony.GetPatchInfo(x).Finalizers.Do(p => Log($"    {p.owner}"));
                Log("");
            });
        }

        private static void Log(object input)
        {
            // The file is reopened in append mode for each line, so earlier runs' output is kept,
            // and the relative path resolves against the process working directory.
            using (var writer = new StreamWriter(@"..\..\Modules\HarmonySummary\summary.txt", true))
            {
                writer.WriteLine($"[HarmonySummary] {input ?? "null"}");
            }
            Debug.Print($"[HarmonySummary] {input ?? "null"}", color: Debug.DebugColor.Red);
        }
    }
}
