using System;
using System.IO;
using Xunit;

// Program's lists are static and LoadData always unpacks into the same temp folder
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gunrox.Tests
{
    static class Stub
    {
        /// <summary>
        /// Point the program at the stand-in installation stubs/game and load it
        /// </summary>
        public static void Load()
        {
            Program.Config.GAMEDIR = GameDir;
            // Drops any handler another test left, so loading does not append to its list.
            Program.OnStatusChanged = null;
            Assert.True(Program.LoadData());
        }

        public static string GameDir
        {
            get
            {
                // Five levels up from the build output, such as
                // tests/Gunrox.Tests/bin/Debug/<framework>, reaches the folder holding stubs; a
                // different output depth breaks this.
                return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "game"));
            }
        }
    }
}
