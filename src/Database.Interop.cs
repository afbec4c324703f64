using System.Runtime.InteropServices;
using System.Text;

namespace Deep {
    public static partial class Database {
        /// <summary>Sets the directory of the database used by the native library</summary>
        /// <param name="dbDir">The directory of the database</param>
        [DllImport(@"sqllink.dll", BestFitMapping = false)]
        private static extern int AMR_DatabaseName(StringBuilder dbDir);

        /// <summary>Called to save data to the database</summary>
        /// <param name="name">The name of the data set</param>
        /// <param name="notes">The notes about the data set</param>
        /// <param name="dataType">The type of nmr data</param>
        /// <param name="dataA">An array of A data</param>
        /// <param name="dataB">An array of B data</param>
        /// <param name="datax">An array of X data</param>
        /// <param name="dataSize">The number of items in each data array</param>
        /// <returns>The id of the data set</returns>
        [DllImport(@"sqllink.dll", BestFitMapping = false)]
        private static extern int AMR_SaveDataToDatabase(string name, string notes, int dataType, double[] dataA, double[] dataB, double[] datax,
            int dataSize);

        /// <summary>Gets the data size of the given data set</summary>
        /// <param name="id">The id to get data from</param>
        /// <param name="size">The size of the array</param>
        /// <returns>A negative value on failure</returns>
        [DllImport(@"sqllink.dll")]
        private static extern int AMR_GetDataSize(int id, out int size);

        /// <summary>Gets the NMR data of the given data set</summary>
        /// <param name="id">The id to get data from</param>
        /// <param name="A">An array of A data</param>
        /// <param name="B">An array of B data</param>
        /// <param name="X">An array of X data</param>
        /// <param name="max">The size of the data to get</param>
        /// <returns>The number of points read</returns>
        [DllImport(@"sqllink.dll")]
        private static extern int AMR_GetData(int id, double[] A, double[] B, double[] X, int max);

        /// <summary>Called to create a database</summary>
        /// <param name="name">The directory to create the database in</param>
        [DllImport("sqllink.dll", BestFitMapping = false)]
        private static extern int AMR_CreateDatabase(string name);
    }
}
