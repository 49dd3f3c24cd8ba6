/*
 * Serves a fixed set of text strings through numbered accessor methods. Each accessor decodes its
 * own slice of one shared UTF-8 byte buffer the first time it is called, then returns the stored
 * result on every later call. An accessor pairs a cache slot with a byte offset and a byte count;
 * on a miss it passes all three to Decode, which turns the slice into a string, stores it in that
 * slot and returns it. The two static arrays are the only shared state, and both must be populated
 * before the first accessor runs: data with the encoded bytes and cache with at least 374 slots.
 * The slices sit end to end, so each offset equals the previous offset plus the previous count.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace VelraDex
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class StringTable
    {
        /// <summary>
        /// Holds the UTF-8 bytes of every string back to back, with no separators or length
        /// prefixes. The boundaries exist only as the offset and count constants in the accessors.
        /// The last accessor reads bytes 7486 to 7492, so the array needs at least 7493 bytes. A
        /// change to one string's byte length shifts every later offset.
        /// </summary>
        internal static byte[] data;
        /// <summary>
        /// One slot per accessor, indexed 0 to 373, so it needs a length of at least 374. A null
        /// slot means the string has not been decoded yet. Any string, including an empty one,
        /// counts as decoded and is returned as is. A string written into a slot from elsewhere is
        /// what that accessor returns from then on, because the bytes for that slot are never read
        /// again.
        /// </summary>
        internal static string[] cache;

        /// <summary>
        /// Decodes count bytes of data starting at offset, stores the string in cache at index and
        /// returns it. The three values always arrive together from one accessor, so a mismatched
        /// index would store one string in another accessor's slot. Nothing locks here. If two
        /// threads miss the same slot at once, both decode, both write an equal string, and the
        /// later write stays.
        /// </summary>
        private static string Decode(int index, int offset, int count)
        {
            // Count is a byte count, not a character count, so a slice holding multi-byte
            // characters yields a shorter string; for example, 6 bytes holding two three-byte
            // characters give a 2-character string. Encoding.UTF8 replaces malformed byte
            // sequences with U+FFFD rather than throwing. GetString throws
            // ArgumentOutOfRangeException when offset plus count runs past the end of data, and
            // ArgumentNullException when data is null.
            var result = Encoding.UTF8.GetString(data, offset, count);
            // The string is stored before returning, so the next call of the same accessor takes
            // the cache branch and never reads data again.
            cache[index] = result;
            // The object just placed in the slot is returned, so this first caller and later
            // callers of the accessor receive the string held in that slot.
            return result;
        }

        /// <summary>
        /// Every accessor has this shape: the ?? operator returns the slot when it is non-null and
        /// calls Decode only otherwise. Text0 reads bytes 0 to 45, and the next slice begins at 0 +
        /// 46 = 46, which is Text1's offset. An accessor's number always equals its cache index. If
        /// cache is null, this lookup throws NullReferenceException before Decode is reached.
        /// </summary>
        public static string Text0() => cache[0] ?? Decode(0, 0, 46);

        public static string Text1() => cache[1] ?? Decode(1, 46, 14);

        /// <summary>
        /// A 2-byte slice covering bytes 60 to 61; Text3 starts at 60 + 2 = 62. A slice this short
        /// decodes to one or two characters, depending on how many bytes each character takes.
        /// </summary>
        public static string Text2() => cache[2] ?? Decode(2, 60, 2);

        public static string Text3() => cache[3] ?? Decode(3, 62, 11);

        public static string Text4() => cache[4] ?? Decode(4, 73, 12);

        public static string Text5() => cache[5] ?? Decode(5, 85, 21);

        public static string Text6() => cache[6] ?? Decode(6, 106, 65);

        public static string Text7() => cache[7] ?? Decode(7, 171, 27);

        public static string Text8() => cache[8] ?? Decode(8, 198, 37);

        /// <summary>
        /// Another 2-byte slice, at 235 to 236, right after Text8's 37 bytes from 198 (198 + 37 =
        /// 235).
        /// </summary>
        public static string Text9() => cache[9] ?? Decode(9, 235, 2);

        public static string Text10() => cache[10] ?? Decode(10, 237, 16);

        public static string Text11() => cache[11] ?? Decode(11, 253, 3);

        public static string Text12() => cache[12] ?? Decode(12, 256, 10);

        public static string Text13() => cache[13] ?? Decode(13, 266, 11);

        /// <summary>
        /// Count is zero here, so GetString returns an empty string. That string is non-null, so it
        /// is cached and later calls skip Decode. The offset 277 must still lie within data,
        /// because GetString checks it even when no bytes are read.
        /// </summary>
        public static string Text14() => cache[14] ?? Decode(14, 277, 0);

        /// <summary>
        /// Shares offset 277 with Text14 without overlapping it, since Text14 takes zero bytes.
        /// Text15 covers bytes 277 to 284, and Text16 begins at 285.
        /// </summary>
        public static string Text15() => cache[15] ?? Decode(15, 277, 8);

        public static string Text16() => cache[16] ?? Decode(16, 285, 12);

        public static string Text17() => cache[17] ?? Decode(17, 297, 10);

        public static string Text18() => cache[18] ?? Decode(18, 307, 9);

        public static string Text19() => cache[19] ?? Decode(19, 316, 9);

        public static string Text20() => cache[20] ?? Decode(20, 325, 9);

        public static string Text21() => cache[21] ?? Decode(21, 334, 5);

        public static string Text22() => cache[22] ?? Decode(22, 339, 11);

        public static string Text23() => cache[23] ?? Decode(23, 350, 13);

        public static string Text24() => cache[24] ?? Decode(24, 363, 12);

        public static string Text25() => cache[25] ?? Decode(25, 375, 14);

        public static string Text26() => cache[26] ?? Decode(26, 389, 7);

        public static string Text27() => cache[27] ?? Decode(27, 396, 10);

        public static string Text28() => cache[28] ?? Decode(28, 406, 11);

        public static string Text29() => cache[29] ?? Decode(29, 417, 13);

        public static string Text30() => cache[30] ?? Decode(30, 430, 7);

        /// <summary>
        /// One of the longer slices: 182 bytes from 437, ending at 618, so Text32 starts at 437 +
        /// 182 = 619.
        /// </summary>
        public static string Text31() => cache[31] ?? Decode(31, 437, 182);

        /// <summary>
        /// The longest slice in the table: 318 bytes covering 619 to 936, after which Text33 picks
        /// up at 937. Its first call does the most decoding work; every call after that is a cached
        /// lookup like any other.
        /// </summary>
        public static string Text32() => cache[32] ?? Decode(32, 619, 318);

        public static string Text33() => cache[33] ?? Decode(33, 937, 19);

        public static string Text34() => cache[34] ?? Decode(34, 956, 32);

        public static string Text35() => cache[35] ?? Decode(35, 988, 15);

        public static string Text36() => cache[36] ?? Decode(36, 1003, 14);

        public static string Text37() => cache[37] ?? Decode(37, 1017, 14);

        public static string Text38() => cache[38] ?? Decode(38, 1031, 12);

        public static string Text39() => cache[39] ?? Decode(39, 1043, 16);

        public static string Text40() => cache[40] ?? Decode(40, 1059, 8);

        public static string Text41() => cache[41] ?? Decode(41, 1067, 17);

        public static string Text42() => cache[42] ?? Decode(42, 1084, 8);

        /// <summary>
        /// A 1-byte slice decodes to a single character when that byte is below 0x80. A lone byte
        /// of 0x80 or above is not valid UTF-8 on its own and comes back as U+FFFD.
        /// </summary>
        public static string Text43() => cache[43] ?? Decode(43, 1092, 1);

        public static string Text44() => cache[44] ?? Decode(44, 1093, 9);

        public static string Text45() => cache[45] ?? Decode(45, 1102, 15);

        public static string Text46() => cache[46] ?? Decode(46, 1117, 2);

        public static string Text47() => cache[47] ?? Decode(47, 1119, 10);

        /// <summary>
        /// Text48 through Text54 alternate one-byte slices at 1129, 1135, 1140 and 1145 with longer
        /// slices of 5, 4 and 4 bytes between them. Each position follows from summing, for example
        /// 1130 + 5 = 1135.
        /// </summary>
        public static string Text48() => cache[48] ?? Decode(48, 1129, 1);

        public static string Text49() => cache[49] ?? Decode(49, 1130, 5);

        public static string Text50() => cache[50] ?? Decode(50, 1135, 1);

        public static string Text51() => cache[51] ?? Decode(51, 1136, 4);

        public static string Text52() => cache[52] ?? Decode(52, 1140, 1);

        public static string Text53() => cache[53] ?? Decode(53, 1141, 4);

        public static string Text54() => cache[54] ?? Decode(54, 1145, 1);

        public static string Text55() => cache[55] ?? Decode(55, 1146, 6);

        public static string Text56() => cache[56] ?? Decode(56, 1152, 4);

        public static string Text57() => cache[57] ?? Decode(57, 1156, 5);

        public static string Text58() => cache[58] ?? Decode(58, 1161, 6);

        public static string Text59() => cache[59] ?? Decode(59, 1167, 5);

        public static string Text60() => cache[60] ?? Decode(60, 1172, 8);

        public static string Text61() => cache[61] ?? Decode(61, 1180, 13);

        public static string Text62() => cache[62] ?? Decode(62, 1193, 17);

        /// <summary>
        /// A 122-byte slice covering 1210 to 1331; 1210 + 122 = 1332 is Text64's offset, the same
        /// end-to-end rule that holds through the whole table.
        /// </summary>
        public static string Text63() => cache[63] ?? Decode(63, 1210, 122);

        public static string Text64() => cache[64] ?? Decode(64, 1332, 12);

        public static string Text65() => cache[65] ?? Decode(65, 1344, 14);

        public static string Text66() => cache[66] ?? Decode(66, 1358, 15);

        public static string Text67() => cache[67] ?? Decode(67, 1373, 13);

        public static string Text68() => cache[68] ?? Decode(68, 1386, 11);

        public static string Text69() => cache[69] ?? Decode(69, 1397, 13);

        public static string Text70() => cache[70] ?? Decode(70, 1410, 6);

        public static string Text71() => cache[71] ?? Decode(71, 1416, 10);

        public static string Text72() => cache[72] ?? Decode(72, 1426, 5);

        public static string Text73() => cache[73] ?? Decode(73, 1431, 12);

        public static string Text74() => cache[74] ?? Decode(74, 1443, 6);

        public static string Text75() => cache[75] ?? Decode(75, 1449, 6);

        public static string Text76() => cache[76] ?? Decode(76, 1455, 18);

        public static string Text77() => cache[77] ?? Decode(77, 1473, 19);

        public static string Text78() => cache[78] ?? Decode(78, 1492, 1);

        public static string Text79() => cache[79] ?? Decode(79, 1493, 15);

        public static string Text80() => cache[80] ?? Decode(80, 1508, 2);

        public static string Text81() => cache[81] ?? Decode(81, 1510, 17);

        public static string Text82() => cache[82] ?? Decode(82, 1527, 1);

        public static string Text83() => cache[83] ?? Decode(83, 1528, 10);

        public static string Text84() => cache[84] ?? Decode(84, 1538, 2);

        public static string Text85() => cache[85] ?? Decode(85, 1540, 10);

        public static string Text86() => cache[86] ?? Decode(86, 1550, 6);

        public static string Text87() => cache[87] ?? Decode(87, 1556, 41);

        public static string Text88() => cache[88] ?? Decode(88, 1597, 7);

        public static string Text89() => cache[89] ?? Decode(89, 1604, 1);

        public static string Text90() => cache[90] ?? Decode(90, 1605, 2);

        public static string Text91() => cache[91] ?? Decode(91, 1607, 10);

        public static string Text92() => cache[92] ?? Decode(92, 1617, 12);

        public static string Text93() => cache[93] ?? Decode(93, 1629, 15);

        public static string Text94() => cache[94] ?? Decode(94, 1644, 1);

        /// <summary>
        /// Text95 to Text99 are five 15-byte slices at a stride of 15: 1645, 1660, 1675, 1690 and
        /// 1705. Equal byte lengths say nothing about whether the strings are equal, and each slice
        /// has its own cache slot.
        /// </summary>
        public static string Text95() => cache[95] ?? Decode(95, 1645, 15);

        public static string Text96() => cache[96] ?? Decode(96, 1660, 15);

        public static string Text97() => cache[97] ?? Decode(97, 1675, 15);

        public static string Text98() => cache[98] ?? Decode(98, 1690, 15);

        public static string Text99() => cache[99] ?? Decode(99, 1705, 15);

        /// <summary>
        /// Index 100 is in range only because cache holds at least 374 slots. A shorter array would
        /// throw IndexOutOfRangeException at this lookup instead of decoding.
        /// </summary>
        public static string Text100() => cache[100] ?? Decode(100, 1720, 4);

        public static string Text101() => cache[101] ?? Decode(101, 1724, 2);

        public static string Text102() => cache[102] ?? Decode(102, 1726, 1);

        public static string Text103() => cache[103] ?? Decode(103, 1727, 15);

        public static string Text104() => cache[104] ?? Decode(104, 1742, 3);

        public static string Text105() => cache[105] ?? Decode(105, 1745, 2);

        public static string Text106() => cache[106] ?? Decode(106, 1747, 15);

        public static string Text107() => cache[107] ?? Decode(107, 1762, 32);

        public static string Text108() => cache[108] ?? Decode(108, 1794, 13);

        public static string Text109() => cache[109] ?? Decode(109, 1807, 10);

        public static string Text110() => cache[110] ?? Decode(110, 1817, 14);

        public static string Text111() => cache[111] ?? Decode(111, 1831, 17);

        public static string Text112() => cache[112] ?? Decode(112, 1848, 6);

        public static string Text113() => cache[113] ?? Decode(113, 1854, 14);

        public static string Text114() => cache[114] ?? Decode(114, 1868, 4);

        public static string Text115() => cache[115] ?? Decode(115, 1872, 25);

        public static string Text116() => cache[116] ?? Decode(116, 1897, 15);

        public static string Text117() => cache[117] ?? Decode(117, 1912, 13);

        public static string Text118() => cache[118] ?? Decode(118, 1925, 18);

        public static string Text119() => cache[119] ?? Decode(119, 1943, 40);

        /// <summary>
        /// Text120, Text121 and Text122 are 12 bytes each at 1983, 1995 and 2007. Text123 breaks
        /// the run with 14 bytes at 2019, and Text124 through Text128 return to 12-byte steps from
        /// 2033 to 2081.
        /// </summary>
        public static string Text120() => cache[120] ?? Decode(120, 1983, 12);

        public static string Text121() => cache[121] ?? Decode(121, 1995, 12);

        public static string Text122() => cache[122] ?? Decode(122, 2007, 12);

        public static string Text123() => cache[123] ?? Decode(123, 2019, 14);

        public static string Text124() => cache[124] ?? Decode(124, 2033, 12);

        public static string Text125() => cache[125] ?? Decode(125, 2045, 12);

        public static string Text126() => cache[126] ?? Decode(126, 2057, 12);

        public static string Text127() => cache[127] ?? Decode(127, 2069, 12);

        public static string Text128() => cache[128] ?? Decode(128, 2081, 12);

        public static string Text129() => cache[129] ?? Decode(129, 2093, 20);

        public static string Text130() => cache[130] ?? Decode(130, 2113, 6);

        public static string Text131() => cache[131] ?? Decode(131, 2119, 6);

        public static string Text132() => cache[132] ?? Decode(132, 2125, 6);

        public static string Text133() => cache[133] ?? Decode(133, 2131, 3);

        public static string Text134() => cache[134] ?? Decode(134, 2134, 27);

        public static string Text135() => cache[135] ?? Decode(135, 2161, 5);

        public static string Text136() => cache[136] ?? Decode(136, 2166, 5);

        public static string Text137() => cache[137] ?? Decode(137, 2171, 5);

        public static string Text138() => cache[138] ?? Decode(138, 2176, 10);

        public static string Text139() => cache[139] ?? Decode(139, 2186, 4);

        public static string Text140() => cache[140] ?? Decode(140, 2190, 3);

        public static string Text141() => cache[141] ?? Decode(141, 2193, 2);

        public static string Text142() => cache[142] ?? Decode(142, 2195, 11);

        public static string Text143() => cache[143] ?? Decode(143, 2206, 4);

        public static string Text144() => cache[144] ?? Decode(144, 2210, 41);

        public static string Text145() => cache[145] ?? Decode(145, 2251, 36);

        public static string Text146() => cache[146] ?? Decode(146, 2287, 29);

        public static string Text147() => cache[147] ?? Decode(147, 2316, 17);

        public static string Text148() => cache[148] ?? Decode(148, 2333, 6);

        public static string Text149() => cache[149] ?? Decode(149, 2339, 15);

        public static string Text150() => cache[150] ?? Decode(150, 2354, 4);

        public static string Text151() => cache[151] ?? Decode(151, 2358, 1);

        public static string Text152() => cache[152] ?? Decode(152, 2359, 12);

        public static string Text153() => cache[153] ?? Decode(153, 2371, 9);

        public static string Text154() => cache[154] ?? Decode(154, 2380, 37);

        /// <summary>
        /// A 204-byte slice covering 2417 to 2620; Text156 starts at 2417 + 204 = 2621.
        /// </summary>
        public static string Text155() => cache[155] ?? Decode(155, 2417, 204);

        public static string Text156() => cache[156] ?? Decode(156, 2621, 55);

        public static string Text157() => cache[157] ?? Decode(157, 2676, 6);

        public static string Text158() => cache[158] ?? Decode(158, 2682, 37);

        public static string Text159() => cache[159] ?? Decode(159, 2719, 3);

        public static string Text160() => cache[160] ?? Decode(160, 2722, 2);

        /// <summary>
        /// Text161, Text163, Text164 and Text165 take one byte each at offsets 2724, 2727, 2728 and
        /// 2729, with the 2-byte Text162 at 2725 to 2726 between them. A change in any of their
        /// lengths moves every slice after it.
        /// </summary>
        public static string Text161() => cache[161] ?? Decode(161, 2724, 1);

        public static string Text162() => cache[162] ?? Decode(162, 2725, 2);

        public static string Text163() => cache[163] ?? Decode(163, 2727, 1);

        public static string Text164() => cache[164] ?? Decode(164, 2728, 1);

        public static string Text165() => cache[165] ?? Decode(165, 2729, 1);

        public static string Text166() => cache[166] ?? Decode(166, 2730, 3);

        public static string Text167() => cache[167] ?? Decode(167, 2733, 2);

        public static string Text168() => cache[168] ?? Decode(168, 2735, 2);

        public static string Text169() => cache[169] ?? Decode(169, 2737, 5);

        public static string Text170() => cache[170] ?? Decode(170, 2742, 5);

        public static string Text171() => cache[171] ?? Decode(171, 2747, 11);

        public static string Text172() => cache[172] ?? Decode(172, 2758, 11);

        public static string Text173() => cache[173] ?? Decode(173, 2769, 13);

        public static string Text174() => cache[174] ?? Decode(174, 2782, 14);

        public static string Text175() => cache[175] ?? Decode(175, 2796, 14);

        public static string Text176() => cache[176] ?? Decode(176, 2810, 8);

        public static string Text177() => cache[177] ?? Decode(177, 2818, 27);

        public static string Text178() => cache[178] ?? Decode(178, 2845, 23);

        public static string Text179() => cache[179] ?? Decode(179, 2868, 13);

        public static string Text180() => cache[180] ?? Decode(180, 2881, 20);

        public static string Text181() => cache[181] ?? Decode(181, 2901, 14);

        public static string Text182() => cache[182] ?? Decode(182, 2915, 18);

        public static string Text183() => cache[183] ?? Decode(183, 2933, 30);

        public static string Text184() => cache[184] ?? Decode(184, 2963, 22);

        public static string Text185() => cache[185] ?? Decode(185, 2985, 8);

        public static string Text186() => cache[186] ?? Decode(186, 2993, 26);

        public static string Text187() => cache[187] ?? Decode(187, 3019, 22);

        public static string Text188() => cache[188] ?? Decode(188, 3041, 7);

        public static string Text189() => cache[189] ?? Decode(189, 3048, 39);

        public static string Text190() => cache[190] ?? Decode(190, 3087, 27);

        public static string Text191() => cache[191] ?? Decode(191, 3114, 8);

        public static string Text192() => cache[192] ?? Decode(192, 3122, 38);

        public static string Text193() => cache[193] ?? Decode(193, 3160, 34);

        public static string Text194() => cache[194] ?? Decode(194, 3194, 13);

        public static string Text195() => cache[195] ?? Decode(195, 3207, 42);

        public static string Text196() => cache[196] ?? Decode(196, 3249, 30);

        public static string Text197() => cache[197] ?? Decode(197, 3279, 18);

        /// <summary>
        /// An 86-byte slice covering 3297 to 3382, followed by Text199's 79 bytes from 3383, which
        /// end at 3461 so that Text200 begins at 3462.
        /// </summary>
        public static string Text198() => cache[198] ?? Decode(198, 3297, 86);

        public static string Text199() => cache[199] ?? Decode(199, 3383, 79);

        public static string Text200() => cache[200] ?? Decode(200, 3462, 17);

        public static string Text201() => cache[201] ?? Decode(201, 3479, 64);

        public static string Text202() => cache[202] ?? Decode(202, 3543, 49);

        public static string Text203() => cache[203] ?? Decode(203, 3592, 15);

        public static string Text204() => cache[204] ?? Decode(204, 3607, 113);

        public static string Text205() => cache[205] ?? Decode(205, 3720, 105);

        public static string Text206() => cache[206] ?? Decode(206, 3825, 16);

        /// <summary>
        /// Text207 and Text208 are 116 and 117 bytes, at 3841 and 3957; 3841 + 116 = 3957, and 3957
        /// + 117 = 4074 is where Text209 starts.
        /// </summary>
        public static string Text207() => cache[207] ?? Decode(207, 3841, 116);

        public static string Text208() => cache[208] ?? Decode(208, 3957, 117);

        public static string Text209() => cache[209] ?? Decode(209, 4074, 22);

        /// <summary>
        /// Starts at 4096, right after Text209's 22 bytes from 4074. Its 116 bytes run to 4211, and
        /// Text211 begins at 4212.
        /// </summary>
        public static string Text210() => cache[210] ?? Decode(210, 4096, 116);

        public static string Text211() => cache[211] ?? Decode(211, 4212, 117);

        public static string Text212() => cache[212] ?? Decode(212, 4329, 10);

        public static string Text213() => cache[213] ?? Decode(213, 4339, 35);

        public static string Text214() => cache[214] ?? Decode(214, 4374, 38);

        public static string Text215() => cache[215] ?? Decode(215, 4412, 11);

        public static string Text216() => cache[216] ?? Decode(216, 4423, 21);

        public static string Text217() => cache[217] ?? Decode(217, 4444, 14);

        public static string Text218() => cache[218] ?? Decode(218, 4458, 11);

        public static string Text219() => cache[219] ?? Decode(219, 4469, 46);

        public static string Text220() => cache[220] ?? Decode(220, 4515, 51);

        public static string Text221() => cache[221] ?? Decode(221, 4566, 15);

        public static string Text222() => cache[222] ?? Decode(222, 4581, 47);

        public static string Text223() => cache[223] ?? Decode(223, 4628, 42);

        public static string Text224() => cache[224] ?? Decode(224, 4670, 6);

        public static string Text225() => cache[225] ?? Decode(225, 4676, 9);

        public static string Text226() => cache[226] ?? Decode(226, 4685, 7);

        public static string Text227() => cache[227] ?? Decode(227, 4692, 12);

        public static string Text228() => cache[228] ?? Decode(228, 4704, 9);

        public static string Text229() => cache[229] ?? Decode(229, 4713, 10);

        public static string Text230() => cache[230] ?? Decode(230, 4723, 14);

        public static string Text231() => cache[231] ?? Decode(231, 4737, 13);

        public static string Text232() => cache[232] ?? Decode(232, 4750, 11);

        public static string Text233() => cache[233] ?? Decode(233, 4761, 12);

        public static string Text234() => cache[234] ?? Decode(234, 4773, 31);

        public static string Text235() => cache[235] ?? Decode(235, 4804, 20);

        public static string Text236() => cache[236] ?? Decode(236, 4824, 13);

        public static string Text237() => cache[237] ?? Decode(237, 4837, 25);

        public static string Text238() => cache[238] ?? Decode(238, 4862, 19);

        public static string Text239() => cache[239] ?? Decode(239, 4881, 10);

        public static string Text240() => cache[240] ?? Decode(240, 4891, 47);

        public static string Text241() => cache[241] ?? Decode(241, 4938, 46);

        public static string Text242() => cache[242] ?? Decode(242, 4984, 16);

        public static string Text243() => cache[243] ?? Decode(243, 5000, 46);

        public static string Text244() => cache[244] ?? Decode(244, 5046, 34);

        public static string Text245() => cache[245] ?? Decode(245, 5080, 7);

        public static string Text246() => cache[246] ?? Decode(246, 5087, 31);

        public static string Text247() => cache[247] ?? Decode(247, 5118, 21);

        public static string Text248() => cache[248] ?? Decode(248, 5139, 6);

        public static string Text249() => cache[249] ?? Decode(249, 5145, 9);

        /// <summary>
        /// Text250 to Text252 are short slices of 2, 3 and 2 bytes at 5154, 5156 and 5159; Text253
        /// begins at 5161.
        /// </summary>
        public static string Text250() => cache[250] ?? Decode(250, 5154, 2);

        public static string Text251() => cache[251] ?? Decode(251, 5156, 3);

        public static string Text252() => cache[252] ?? Decode(252, 5159, 2);

        public static string Text253() => cache[253] ?? Decode(253, 5161, 12);

        public static string Text254() => cache[254] ?? Decode(254, 5173, 38);

        public static string Text255() => cache[255] ?? Decode(255, 5211, 21);

        public static string Text256() => cache[256] ?? Decode(256, 5232, 10);

        public static string Text257() => cache[257] ?? Decode(257, 5242, 29);

        public static string Text258() => cache[258] ?? Decode(258, 5271, 26);

        public static string Text259() => cache[259] ?? Decode(259, 5297, 13);

        public static string Text260() => cache[260] ?? Decode(260, 5310, 14);

        public static string Text261() => cache[261] ?? Decode(261, 5324, 8);

        public static string Text262() => cache[262] ?? Decode(262, 5332, 10);

        public static string Text263() => cache[263] ?? Decode(263, 5342, 21);

        public static string Text264() => cache[264] ?? Decode(264, 5363, 17);

        public static string Text265() => cache[265] ?? Decode(265, 5380, 10);

        public static string Text266() => cache[266] ?? Decode(266, 5390, 17);

        public static string Text267() => cache[267] ?? Decode(267, 5407, 8);

        public static string Text268() => cache[268] ?? Decode(268, 5415, 7);

        public static string Text269() => cache[269] ?? Decode(269, 5422, 6);

        public static string Text270() => cache[270] ?? Decode(270, 5428, 14);

        public static string Text271() => cache[271] ?? Decode(271, 5442, 11);

        public static string Text272() => cache[272] ?? Decode(272, 5453, 5);

        public static string Text273() => cache[273] ?? Decode(273, 5458, 5);

        public static string Text274() => cache[274] ?? Decode(274, 5463, 6);

        /// <summary>
        /// A 4-byte slice at 5469 to 5472; even a single character can take up to four of these
        /// bytes in UTF-8.
        /// </summary>
        public static string Text275() => cache[275] ?? Decode(275, 5469, 4);

        public static string Text276() => cache[276] ?? Decode(276, 5473, 6);

        public static string Text277() => cache[277] ?? Decode(277, 5479, 17);

        public static string Text278() => cache[278] ?? Decode(278, 5496, 12);

        public static string Text279() => cache[279] ?? Decode(279, 5508, 11);

        public static string Text280() => cache[280] ?? Decode(280, 5519, 38);

        public static string Text281() => cache[281] ?? Decode(281, 5557, 39);

        public static string Text282() => cache[282] ?? Decode(282, 5596, 4);

        public static string Text283() => cache[283] ?? Decode(283, 5600, 7);

        public static string Text284() => cache[284] ?? Decode(284, 5607, 8);

        public static string Text285() => cache[285] ?? Decode(285, 5615, 7);

        /// <summary>
        /// A 57-byte slice covering 5622 to 5678; Text287 begins at 5679.
        /// </summary>
        public static string Text286() => cache[286] ?? Decode(286, 5622, 57);

        public static string Text287() => cache[287] ?? Decode(287, 5679, 53);

        public static string Text288() => cache[288] ?? Decode(288, 5732, 6);

        public static string Text289() => cache[289] ?? Decode(289, 5738, 45);

        public static string Text290() => cache[290] ?? Decode(290, 5783, 41);

        public static string Text291() => cache[291] ?? Decode(291, 5824, 10);

        public static string Text292() => cache[292] ?? Decode(292, 5834, 38);

        public static string Text293() => cache[293] ?? Decode(293, 5872, 29);

        /// <summary>
        /// Text294 and Text295 are both 18 bytes, at 5901 and 5919, and each is decoded and cached
        /// independently of the other.
        /// </summary>
        public static string Text294() => cache[294] ?? Decode(294, 5901, 18);

        public static string Text295() => cache[295] ?? Decode(295, 5919, 18);

        public static string Text296() => cache[296] ?? Decode(296, 5937, 11);

        public static string Text297() => cache[297] ?? Decode(297, 5948, 11);

        public static string Text298() => cache[298] ?? Decode(298, 5959, 9);

        public static string Text299() => cache[299] ?? Decode(299, 5968, 8);

        public static string Text300() => cache[300] ?? Decode(300, 5976, 8);

        public static string Text301() => cache[301] ?? Decode(301, 5984, 6);

        public static string Text302() => cache[302] ?? Decode(302, 5990, 5);

        public static string Text303() => cache[303] ?? Decode(303, 5995, 9);

        public static string Text304() => cache[304] ?? Decode(304, 6004, 8);

        public static string Text305() => cache[305] ?? Decode(305, 6012, 5);

        public static string Text306() => cache[306] ?? Decode(306, 6017, 10);

        public static string Text307() => cache[307] ?? Decode(307, 6027, 10);

        public static string Text308() => cache[308] ?? Decode(308, 6037, 6);

        public static string Text309() => cache[309] ?? Decode(309, 6043, 13);

        public static string Text310() => cache[310] ?? Decode(310, 6056, 28);

        public static string Text311() => cache[311] ?? Decode(311, 6084, 24);

        public static string Text312() => cache[312] ?? Decode(312, 6108, 9);

        public static string Text313() => cache[313] ?? Decode(313, 6117, 5);

        public static string Text314() => cache[314] ?? Decode(314, 6122, 5);

        public static string Text315() => cache[315] ?? Decode(315, 6127, 15);

        public static string Text316() => cache[316] ?? Decode(316, 6142, 13);

        public static string Text317() => cache[317] ?? Decode(317, 6155, 11);

        public static string Text318() => cache[318] ?? Decode(318, 6166, 18);

        public static string Text319() => cache[319] ?? Decode(319, 6184, 25);

        public static string Text320() => cache[320] ?? Decode(320, 6209, 24);

        public static string Text321() => cache[321] ?? Decode(321, 6233, 6);

        public static string Text322() => cache[322] ?? Decode(322, 6239, 23);

        public static string Text323() => cache[323] ?? Decode(323, 6262, 13);

        public static string Text324() => cache[324] ?? Decode(324, 6275, 4);

        public static string Text325() => cache[325] ?? Decode(325, 6279, 8);

        public static string Text326() => cache[326] ?? Decode(326, 6287, 4);

        /// <summary>
        /// Text327, Text328 and Text329 are 2 bytes each at 6291, 6293 and 6295; Text330 follows at
        /// 6297.
        /// </summary>
        public static string Text327() => cache[327] ?? Decode(327, 6291, 2);

        public static string Text328() => cache[328] ?? Decode(328, 6293, 2);

        public static string Text329() => cache[329] ?? Decode(329, 6295, 2);

        public static string Text330() => cache[330] ?? Decode(330, 6297, 14);

        public static string Text331() => cache[331] ?? Decode(331, 6311, 68);

        public static string Text332() => cache[332] ?? Decode(332, 6379, 55);

        public static string Text333() => cache[333] ?? Decode(333, 6434, 7);

        public static string Text334() => cache[334] ?? Decode(334, 6441, 24);

        public static string Text335() => cache[335] ?? Decode(335, 6465, 23);

        public static string Text336() => cache[336] ?? Decode(336, 6488, 8);

        public static string Text337() => cache[337] ?? Decode(337, 6496, 11);

        public static string Text338() => cache[338] ?? Decode(338, 6507, 13);

        public static string Text339() => cache[339] ?? Decode(339, 6520, 6);

        public static string Text340() => cache[340] ?? Decode(340, 6526, 16);

        public static string Text341() => cache[341] ?? Decode(341, 6542, 12);

        public static string Text342() => cache[342] ?? Decode(342, 6554, 10);

        /// <summary>
        /// A 53-byte slice covering 6564 to 6616; Text344 starts at 6564 + 53 = 6617.
        /// </summary>
        public static string Text343() => cache[343] ?? Decode(343, 6564, 53);

        public static string Text344() => cache[344] ?? Decode(344, 6617, 38);

        public static string Text345() => cache[345] ?? Decode(345, 6655, 10);

        public static string Text346() => cache[346] ?? Decode(346, 6665, 38);

        public static string Text347() => cache[347] ?? Decode(347, 6703, 37);

        public static string Text348() => cache[348] ?? Decode(348, 6740, 11);

        public static string Text349() => cache[349] ?? Decode(349, 6751, 30);

        public static string Text350() => cache[350] ?? Decode(350, 6781, 19);

        public static string Text351() => cache[351] ?? Decode(351, 6800, 10);

        public static string Text352() => cache[352] ?? Decode(352, 6810, 16);

        public static string Text353() => cache[353] ?? Decode(353, 6826, 15);

        public static string Text354() => cache[354] ?? Decode(354, 6841, 10);

        public static string Text355() => cache[355] ?? Decode(355, 6851, 15);

        public static string Text356() => cache[356] ?? Decode(356, 6866, 14);

        public static string Text357() => cache[357] ?? Decode(357, 6880, 9);

        public static string Text358() => cache[358] ?? Decode(358, 6889, 13);

        public static string Text359() => cache[359] ?? Decode(359, 6902, 10);

        public static string Text360() => cache[360] ?? Decode(360, 6912, 9);

        /// <summary>
        /// A 144-byte slice covering 6921 to 7064; Text362 starts at 7065. A slice whose accessor
        /// is never called is never decoded, and its slot in cache stays null.
        /// </summary>
        public static string Text361() => cache[361] ?? Decode(361, 6921, 144);

        public static string Text362() => cache[362] ?? Decode(362, 7065, 111);

        public static string Text363() => cache[363] ?? Decode(363, 7176, 7);

        public static string Text364() => cache[364] ?? Decode(364, 7183, 2);

        public static string Text365() => cache[365] ?? Decode(365, 7185, 10);

        public static string Text366() => cache[366] ?? Decode(366, 7195, 19);

        public static string Text367() => cache[367] ?? Decode(367, 7214, 25);

        public static string Text368() => cache[368] ?? Decode(368, 7239, 9);

        /// <summary>
        /// A 118-byte slice from 7248; 7248 + 118 = 7366 is Text370's offset.
        /// </summary>
        public static string Text369() => cache[369] ?? Decode(369, 7248, 118);

        public static string Text370() => cache[370] ?? Decode(370, 7366, 105);

        public static string Text371() => cache[371] ?? Decode(371, 7471, 9);

        public static string Text372() => cache[372] ?? Decode(372, 7480, 6);

        /// <summary>
        /// The last entry, index 373, reads 7 bytes covering 7486 to 7492. It sets the minimum
        /// sizes: 7486 + 7 = 7493 bytes for data and 374 slots for cache. No accessor reads any
        /// byte beyond position 7492.
        /// </summary>
        public static string Text373() => cache[373] ?? Decode(373, 7486, 7);
    }
}
