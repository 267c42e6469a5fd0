/*
 * Maps a product name to its launcher file name, ignoring letter case.
 */
using System;

namespace Tools.WindowsRegistry
{
    public static class Products
    {
        private const string WorldExeName = "RoyalABC-World-Launcher.exe";
        private const string ClassroomExeName = "RoyalABC-Classroom-Launcher.exe";

        private const string Classroom = "classroom";
        private const string World = "world";
        
        public static string GetExeName(string product)
        {
            // For example, "World" lowers to "world" and selects the World launcher. Any other
            // name throws, and a null product fails on ToLower.
            return product.ToLower() switch
            {
                Classroom => ClassroomExeName,
                World => WorldExeName,
                _ => throw new ArgumentOutOfRangeException("Selected product isn't supported", product, null)
            };
        }
    }
}
