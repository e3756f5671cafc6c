/*
 * Holds a fixed set of strings as one byte array. The static constructor transforms the array in
 * place once, before any accessor can run. Each accessor returns its cached string if present.
 * Otherwise it decodes its own UTF-8 byte slice through Decode and stores the result. The slices
 * are contiguous: each offset equals the previous offset plus its length, and the last one ends at
 * 554, the array's length. To add a string, append its transformed bytes, give it the next index
 * and offset, and enlarge cachedStrings to match.
 */
namespace App.Resources {
    using System.Text;

    /// <summary>
    /// Offsets and lengths below count bytes, not characters, because the data is UTF-8.
    /// </summary>
    internal class StringTable {
        /// <summary>
        /// Holds the transformed bytes once the static constructor has run; every accessor slices
        /// this array.
        /// </summary>
        internal static byte[] encodedData;
        /// <summary>
        /// One slot per accessor index; a null slot means that string has not been decoded yet.
        /// </summary>
        internal static string[] cachedStrings;

        /// <summary>
        /// Decodes the slice and caches it under index. If two threads miss the cache at the same
        /// moment, each decodes the same bytes and stores an equal string.
        /// </summary>
        private static string Decode(int index, int offset, int length) {
            string value = Encoding.UTF8.GetString(encodedData, offset, length);
            cachedStrings[index] = value;
            return value;
        }

        public static string ProductName() {
            // Index 0 covers bytes 0 to 12; each later accessor starts where the previous slice
            // ended.
            return cachedStrings[0] ?? Decode(0, 0, 13);
        }

        public static string ProductVersion() {
            return cachedStrings[1] ?? Decode(1, 13, 1);
        }

        public static string SettingsCategory() {
            return cachedStrings[2] ?? Decode(2, 14, 2);
        }

        public static string SettingsPath() {
            return cachedStrings[3] ?? Decode(3, 16, 13);
        }

        public static string ToolPath() {
            return cachedStrings[4] ?? Decode(4, 29, 4);
        }

        public static string ConfigSectionName() {
            return cachedStrings[5] ?? Decode(5, 33, 7);
        }

        public static string LargeTextBlock() {
            return cachedStrings[6] ?? Decode(6, 40, 59);
        }

        public static string LabelText() {
            return cachedStrings[7] ?? Decode(7, 99, 13);
        }

        public static string ToolTipText() {
            return cachedStrings[8] ?? Decode(8, 112, 20);
        }

        public static string ErrorDialogFormat() {
            // The longest slice, 260 bytes, is used as a string.Format pattern by Program.
            return cachedStrings[9] ?? Decode(9, 132, 260);
        }

        public static string ErrorDetailSeparator() {
            return cachedStrings[10] ?? Decode(10, 392, 4);
        }

        public static string ErrorDialogTitle() {
            return cachedStrings[11] ?? Decode(11, 396, 14);
        }

        public static string ConverterLocatorFormat() {
            return cachedStrings[12] ?? Decode(12, 410, 21);
        }

        public static string ConverterArgumentsFormat() {
            return cachedStrings[13] ?? Decode(13, 431, 11);
        }

        public static string WatermarkText() {
            return cachedStrings[14] ?? Decode(14, 442, 32);
        }

        public static string StatusMessageText() {
            return cachedStrings[15] ?? Decode(15, 474, 52);
        }

        public static string RetryLabel() {
            return cachedStrings[16] ?? Decode(16, 526, 3);
        }

        public static string CancelLabel() {
            return cachedStrings[17] ?? Decode(17, 529, 25);
        }

        static StringTable() {
            // Eighteen slots, matching indexes 0 to 17 used by the accessors.
            cachedStrings = new string[18];
            encodedData = new byte[] {
                253, 206, 224, 221, 195, 195, 248, 194, 235, 206, 193, 198, 195, 150, 149, 145, 210, 207, 213, 213,
                147, 203, 211, 144, 219, 222, 209, 214, 211, 153, 222, 197, 237, 186, 166, 185, 160, 191, 162, 189,
                213, 230, 226, 213, 233, 232, 239, 224, 232, 181, 207, 252, 214, 235, 241, 241, 198, 252, 217, 252,
                247, 240, 241, 187, 185, 159, 137, 155, 154, 154, 156, 195, 178, 145, 143, 145, 131, 149, 144, 140,
                159, 136, 214, 170, 138, 158, 142, 137, 135, 131, 162, 148, 133, 152, 129, 135, 169, 174, 187, 138,
                188, 166, 184, 164, 161, 162, 172, 132, 180, 181, 171, 183, 153, 169, 177, 173, 183, 188, 189, 177,
                151, 161, 162, 190, 164, 154, 177, 166, 89, 74, 79, 76, 125, 64, 94, 95, 91, 13, 0, 118,
                67, 7, 65, 75, 89, 84, 77, 87, 74, 90, 78, 88, 86, 19, 81, 17, 85, 69, 93, 65,
                99, 104, 105, 101, 46, 106, 126, 127, 109, 113, 46, 33, 84, 98, 109, 107, 105, 111, 121, 117,
                114, 118, 114, 122, 50, 103, 120, 116, 54, 118, 100, 101, 6, 2, 11, 8, 26, 6, 3, 3,
                66, 14, 1, 24, 70, 1, 13, 29, 90, 15, 16, 16, 13, 95, 12, 15, 29, 17, 28, 20,
                27, 89, 84, 60, 44, 107, 60, 33, 39, 60, 108, 61, 48, 44, 34, 45, 35, 42, 100, 54,
                46, 50, 52, 53, 126, 58, 36, 52, 33, 39, 35, 125, 118, 46, 59, 32, 138, 200, 201, 199,
                142, 204, 195, 195, 214, 194, 195, 213, 134, 210, 215, 133, 219, 207, 152, 202, 203, 207, 204, 210,
                192, 199, 240, 216, 193, 210, 199, 218, 236, 255, 166, 234, 225, 226, 162, 128, 136, 142, 138, 196,
                244, 245, 235, 247, 186, 223, 253, 237, 255, 246, 240, 238, 168, 158, 154, 188, 187, 186, 185, 184,
                199, 198, 197, 196, 195, 194, 193, 192, 207, 206, 205, 204, 203, 202, 201, 200, 215, 214, 213, 212,
                211, 210, 209, 208, 223, 222, 221, 220, 219, 218, 249, 255, 177, 251, 181, 196, 196, 226, 225, 224,
                239, 238, 237, 236, 235, 234, 233, 232, 247, 246, 245, 244, 243, 242, 241, 240, 255, 254, 253, 252,
                251, 250, 249, 248, 7, 6, 5, 4, 3, 2, 1, 0, 47, 41, 45, 43, 101, 85, 77, 81,
                83, 88, 89, 85, 30, 122, 78, 79, 93, 65, 75, 1, 75, 107, 81, 91, 109, 98, 102, 108,
                82, 106, 98, 106, 107, 109, 101, 47, 99, 127, 97, 39, 97, 43, 101, 59, 62, 61, 103, 44,
                111, 49, 82, 100, 111, 55, 117, 53, 9, 3, 13, 8, 30, 79, 0, 4, 1, 6, 14, 18,
                3, 71, 16, 10, 90, 9, 29, 20, 17, 9, 25, 93, 27, 7, 39, 20, 20, 35, 27, 26,
                33, 46, 58, 103, 25, 42, 4, 57, 47, 47, 20, 46, 15, 42, 37, 34, 63, 117, 11, 45,
                63, 45, 40, 40, 34, 125, 0, 35, 57, 39, 49, 39, 222, 194, 205, 218, 128, 253, 201, 222,
                205, 214, 210, 194, 195, 212, 197, 213, 202, 253, 217, 208, 210, 218, 216, 233, 221, 244, 213, 223,
                211, 197, 213, 193, 239, 194, 229, 232, 233, 234, 202, 228, 238, 230
            };
            // XOR with the position and 170 is its own inverse, so the loop must run exactly once.
            // Running it a second time would bring back the stored bytes.
            for (int position = 0; position < encodedData.Length; position++) {
                // The int result is cast to byte, which keeps the low 8 bits. At position 300, for
                // example, the mask is 300 ^ 170 = 390, which truncates to 134.
                encodedData[position] = (byte)(encodedData[position] ^ position ^ 170);
            }
        }
    }
}
