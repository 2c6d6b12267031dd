using System;

namespace Cal6320WinApp.Model
{
    /// <summary>
    /// Keys and new records for the model classes.
    /// </summary>
    public static class Data
    {
        /// <summary>
        /// A "comb" key: a new Guid whose last six bytes are the current time in milliseconds, so
        /// that keys made later sort later in the database's index.
        /// </summary>
        public static Guid GenerateComb()
        {
            byte[] key = Guid.NewGuid().ToByteArray();
            byte[] time = BitConverter.GetBytes(DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(time);
            }
            Array.Copy(time, 2, key, 10, 6);
            return new Guid(key);
        }

        /// <summary>
        /// A new record, set up by its Init.
        /// </summary>
        public static T InitNew<T>() where T : IModelInit, new()
        {
            T record = new T();
            record.Init();
            return record;
        }
    }
}
