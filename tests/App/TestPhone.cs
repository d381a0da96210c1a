using System;
using System.IO;
using Device;

namespace JALVERA.Tests.App
{
    // Starts the stand-in phone on a data folder of its own, as a new user's phone.
    static class TestPhone
    {
        public static string NewDataFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "jalvera-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // A phone past the disclaimer, on Home.
        public static Phone Home(string data = null)
        {
            var phone = new Phone(data ?? NewDataFolder());
            if (phone.Run("show").StartsWith("== DisclaimerScreen", StringComparison.Ordinal))
                phone.Run("tap BtnAccept");
            return phone;
        }
    }
}
