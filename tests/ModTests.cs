/*
 * Patches a private method with a Harmony prefix owned by "test.owner", loads HarmonySummary
 * through the stub Main, then checks that the summary file ends with that method, its owner under
 * Prefixes, and empty other sections.
 */
using HarmonyLib;
using System.IO;
using System.Linq;
using TaleWorlds.MountAndBlade;
using Xunit;

namespace HarmonySummary.Tests
{
    public class ModTests
    {
        private void Target() { }

        private static void Prefix() { }

        [Fact]
        public void ListsEarlierPatchWithItsOwner()
        {
            var file = "../../Modules/HarmonySummary/summary.txt";
            File.Delete(file);
            var method = AccessTools.Method(typeof(ModTests), nameof(Target));
            new Harmony("test.owner").Patch(method, new HarmonyMethod(typeof(ModTests), nameof(Prefix)));
            MBSubModuleBase.Main(new[] { "HarmonySummary" });
            // Drops the first 17 characters of each line, then Reverse, Take(7), Reverse keeps the
            // file's last seven lines in order.
            Assert.Equal(new[] { method.FullDescription(), "  Prefixes:", "    test.owner", "  Postfixes:", "  Transpilers:", "  Finalizers:", "" }, File.ReadAllLines(file).Select(l => l.Substring(17)).Reverse().Take(7).Reverse());
        }
    }
}
