/*
 * Gives each of the 364 numbered text slots from 749 through 1112 its own parameterless static
 * accessor on ch. Every accessor first reads its slot from the shared xi table and returns it if
 * it is not null. Only when the slot is null does it call xj, passing the same slot number, a
 * start value and a count, and it returns whatever xj gives back. Across the file the start values
 * form one unbroken chain: each start is the previous start plus the previous count, running from
 * 14114 up to 19929. No accessor calls another, so they can be called in any order, and xi is the
 * only state they share.
 */
namespace f
{
	internal partial class ch
	{
		/// <summary>
		/// bai holds the lowest slot here, 749, so every slot number this file touches lies between
		/// 749 and 1112, and xi's indexer must accept every value in that range.
		/// </summary>
		public static string bai()
		{
			// The ?? operator evaluates xj only when xi[749] is null, so a filled slot costs a
			// single table read. A null returned from xj reaches the caller unchanged, and the
			// next call finds the slot null again and calls xj again.
			return ch.xi[749] ?? ch.xj(749, 14114, 1);
		}

		public static string baj()
		{
			// Start 14115 is bai's start of 14114 plus its count of 1. Every later call keeps this
			// rule, so changing one count without shifting every following start would break the
			// chain.
			return ch.xi[750] ?? ch.xj(750, 14115, 9);
		}

		public static string bak()
		{
			// Worked example of the chain: baj starts at 14115 with count 9, and 14115 + 9 =
			// 14124, which is the start used here.
			return ch.xi[751] ?? ch.xj(751, 14124, 9);
		}

		public static string bal()
		{
			return ch.xi[752] ?? ch.xj(752, 14133, 6);
		}

		public static string bam()
		{
			// bal and bam both pass a count of 6, so their starts step from 14133 to 14139 and
			// then to 14145.
			return ch.xi[753] ?? ch.xj(753, 14139, 6);
		}

		public static string ban()
		{
			return ch.xi[754] ?? ch.xj(754, 14145, 10);
		}

		public static string bao()
		{
			return ch.xi[755] ?? ch.xj(755, 14155, 8);
		}

		public static string bap()
		{
			return ch.xi[756] ?? ch.xj(756, 14163, 8);
		}

		public static string baq()
		{
			// baq and bar each pass a count of 1, so their starts differ by exactly one: 14171 and
			// then 14172.
			return ch.xi[757] ?? ch.xj(757, 14171, 1);
		}

		public static string bar()
		{
			return ch.xi[758] ?? ch.xj(758, 14172, 1);
		}

		public static string bas()
		{
			return ch.xi[759] ?? ch.xj(759, 14173, 7);
		}

		public static string bat()
		{
			// bas starts at 14173 with count 7, and 14173 + 7 = 14180, which is this start.
			return ch.xi[760] ?? ch.xj(760, 14180, 2);
		}

		public static string bau()
		{
			return ch.xi[761] ?? ch.xj(761, 14182, 3);
		}

		public static string bav()
		{
			return ch.xi[762] ?? ch.xj(762, 14185, 5);
		}

		public static string baw()
		{
			return ch.xi[763] ?? ch.xj(763, 14190, 6);
		}

		public static string bax()
		{
			return ch.xi[764] ?? ch.xj(764, 14196, 4);
		}

		public static string bay()
		{
			return ch.xi[765] ?? ch.xj(765, 14200, 3);
		}

		public static string baz()
		{
			return ch.xi[766] ?? ch.xj(766, 14203, 3);
		}

		public static string bba()
		{
			return ch.xi[767] ?? ch.xj(767, 14206, 3);
		}

		public static string bbb()
		{
			// bbb is the second accessor here with a count of 2. Small counts still take part in
			// the chain: 14209 + 2 = 14211 is bbc's start.
			return ch.xi[768] ?? ch.xj(768, 14209, 2);
		}

		public static string bbc()
		{
			return ch.xi[769] ?? ch.xj(769, 14211, 9);
		}

		public static string bbd()
		{
			// This is the first count above 10 in the file. 14220 + 18 = 14238 matches bbe's start
			// on the next accessor.
			return ch.xi[770] ?? ch.xj(770, 14220, 18);
		}

		public static string bbe()
		{
			return ch.xi[771] ?? ch.xj(771, 14238, 6);
		}

		public static string bbf()
		{
			// bbf passes count 71, and 14244 + 71 = 14315 is bbg's start. The chain does not
			// depend on how large a count is.
			return ch.xi[772] ?? ch.xj(772, 14244, 71);
		}

		public static string bbg()
		{
			return ch.xi[773] ?? ch.xj(773, 14315, 47);
		}

		public static string bbh()
		{
			return ch.xi[774] ?? ch.xj(774, 14362, 16);
		}

		public static string bbi()
		{
			// bbi passes one of the largest counts here, 271. 14378 + 271 = 14649 is bbj's start,
			// and bbj's own 238 then leads to 14887 for bbk.
			return ch.xi[775] ?? ch.xj(775, 14378, 271);
		}

		public static string bbj()
		{
			return ch.xi[776] ?? ch.xj(776, 14649, 238);
		}

		public static string bbk()
		{
			return ch.xi[777] ?? ch.xj(777, 14887, 5);
		}

		public static string bbl()
		{
			return ch.xi[778] ?? ch.xj(778, 14892, 23);
		}

		public static string bbm()
		{
			return ch.xi[779] ?? ch.xj(779, 14915, 13);
		}

		public static string bbn()
		{
			return ch.xi[780] ?? ch.xj(780, 14928, 10);
		}

		public static string bbo()
		{
			return ch.xi[781] ?? ch.xj(781, 14938, 18);
		}

		public static string bbp()
		{
			return ch.xi[782] ?? ch.xj(782, 14956, 18);
		}

		public static string bbq()
		{
			return ch.xi[783] ?? ch.xj(783, 14974, 20);
		}

		public static string bbr()
		{
			// bbr starts at 14994 with count 131, which gives 15125 for bbs. bbs's count of 114
			// then gives 15239 for bbt.
			return ch.xi[784] ?? ch.xj(784, 14994, 131);
		}

		public static string bbs()
		{
			return ch.xi[785] ?? ch.xj(785, 15125, 114);
		}

		public static string bbt()
		{
			return ch.xi[786] ?? ch.xj(786, 15239, 17);
		}

		public static string bbu()
		{
			return ch.xi[787] ?? ch.xj(787, 15256, 11);
		}

		public static string bbv()
		{
			return ch.xi[788] ?? ch.xj(788, 15267, 5);
		}

		public static string bbw()
		{
			return ch.xi[789] ?? ch.xj(789, 15272, 17);
		}

		public static string bbx()
		{
			return ch.xi[790] ?? ch.xj(790, 15289, 9);
		}

		public static string bby()
		{
			// Each accessor passes xj exactly the number it reads from xi. Every method in this
			// file keeps those two numbers equal.
			return ch.xi[791] ?? ch.xj(791, 15298, 3);
		}

		public static string bbz()
		{
			return ch.xi[792] ?? ch.xj(792, 15301, 5);
		}

		public static string bca()
		{
			return ch.xi[793] ?? ch.xj(793, 15306, 14);
		}

		public static string bcb()
		{
			return ch.xi[794] ?? ch.xj(794, 15320, 10);
		}

		public static string bcc()
		{
			return ch.xi[795] ?? ch.xj(795, 15330, 11);
		}

		public static string bcd()
		{
			return ch.xi[796] ?? ch.xj(796, 15341, 5);
		}

		public static string bce()
		{
			return ch.xi[797] ?? ch.xj(797, 15346, 19);
		}

		public static string bcf()
		{
			return ch.xi[798] ?? ch.xj(798, 15365, 12);
		}

		public static string bcg()
		{
			return ch.xi[799] ?? ch.xj(799, 15377, 5);
		}

		public static string bch()
		{
			// bch passes count 43, and 15382 + 43 = 15425 is bci's start.
			return ch.xi[800] ?? ch.xj(800, 15382, 43);
		}

		public static string bci()
		{
			return ch.xi[801] ?? ch.xj(801, 15425, 23);
		}

		public static string bcj()
		{
			return ch.xi[802] ?? ch.xj(802, 15448, 19);
		}

		public static string bck()
		{
			return ch.xi[803] ?? ch.xj(803, 15467, 8);
		}

		public static string bcl()
		{
			return ch.xi[804] ?? ch.xj(804, 15475, 5);
		}

		public static string bcm()
		{
			return ch.xi[805] ?? ch.xj(805, 15480, 9);
		}

		public static string bcn()
		{
			return ch.xi[806] ?? ch.xj(806, 15489, 9);
		}

		public static string bco()
		{
			return ch.xi[807] ?? ch.xj(807, 15498, 9);
		}

		public static string bcp()
		{
			// bcp's count of 34 carries the chain from 15507 to 15541, the start used by bcq.
			return ch.xi[808] ?? ch.xj(808, 15507, 34);
		}

		public static string bcq()
		{
			return ch.xi[809] ?? ch.xj(809, 15541, 4);
		}

		public static string bcr()
		{
			return ch.xi[810] ?? ch.xj(810, 15545, 10);
		}

		public static string bcs()
		{
			return ch.xi[811] ?? ch.xj(811, 15555, 9);
		}

		public static string bct()
		{
			return ch.xi[812] ?? ch.xj(812, 15564, 8);
		}

		public static string bcu()
		{
			return ch.xi[813] ?? ch.xj(813, 15572, 5);
		}

		public static string bcv()
		{
			// Nothing in these accessors takes a lock. Two callers that both find the same slot
			// null will each call xj, and each returns its own result.
			return ch.xi[814] ?? ch.xj(814, 15577, 5);
		}

		public static string bcw()
		{
			return ch.xi[815] ?? ch.xj(815, 15582, 2);
		}

		public static string bcx()
		{
			return ch.xi[816] ?? ch.xj(816, 15584, 9);
		}

		public static string bcy()
		{
			return ch.xi[817] ?? ch.xj(817, 15593, 8);
		}

		public static string bcz()
		{
			return ch.xi[818] ?? ch.xj(818, 15601, 11);
		}

		public static string bda()
		{
			return ch.xi[819] ?? ch.xj(819, 15612, 3);
		}

		public static string bdb()
		{
			return ch.xi[820] ?? ch.xj(820, 15615, 4);
		}

		public static string bdc()
		{
			return ch.xi[821] ?? ch.xj(821, 15619, 5);
		}

		public static string bdd()
		{
			// bdd's count of 25 leads to 15649, and bde's count of 27 then leads to 15676 for bdf.
			return ch.xi[822] ?? ch.xj(822, 15624, 25);
		}

		public static string bde()
		{
			return ch.xi[823] ?? ch.xj(823, 15649, 27);
		}

		public static string bdf()
		{
			return ch.xi[824] ?? ch.xj(824, 15676, 10);
		}

		public static string bdg()
		{
			return ch.xi[825] ?? ch.xj(825, 15686, 4);
		}

		public static string bdh()
		{
			return ch.xi[826] ?? ch.xj(826, 15690, 15);
		}

		public static string bdi()
		{
			return ch.xi[827] ?? ch.xj(827, 15705, 20);
		}

		public static string bdj()
		{
			return ch.xi[828] ?? ch.xj(828, 15725, 7);
		}

		public static string bdk()
		{
			return ch.xi[829] ?? ch.xj(829, 15732, 5);
		}

		public static string bdl()
		{
			return ch.xi[830] ?? ch.xj(830, 15737, 7);
		}

		public static string bdm()
		{
			return ch.xi[831] ?? ch.xj(831, 15744, 4);
		}

		public static string bdn()
		{
			return ch.xi[832] ?? ch.xj(832, 15748, 9);
		}

		public static string bdo()
		{
			return ch.xi[833] ?? ch.xj(833, 15757, 5);
		}

		public static string bdp()
		{
			return ch.xi[834] ?? ch.xj(834, 15762, 9);
		}

		public static string bdq()
		{
			return ch.xi[835] ?? ch.xj(835, 15771, 10);
		}

		public static string bdr()
		{
			return ch.xi[836] ?? ch.xj(836, 15781, 4);
		}

		public static string bds()
		{
			// bds passes count 2 at start 15785, so bdt, the next accessor, starts at 15787.
			return ch.xi[837] ?? ch.xj(837, 15785, 2);
		}

		public static string bdt()
		{
			return ch.xi[838] ?? ch.xj(838, 15787, 17);
		}

		public static string bdu()
		{
			return ch.xi[839] ?? ch.xj(839, 15804, 13);
		}

		public static string bdv()
		{
			// bdv's count of 22 moves the chain from 15817 to 15839.
			return ch.xi[840] ?? ch.xj(840, 15817, 22);
		}

		public static string bdw()
		{
			return ch.xi[841] ?? ch.xj(841, 15839, 4);
		}

		public static string bdx()
		{
			return ch.xi[842] ?? ch.xj(842, 15843, 5);
		}

		public static string bdy()
		{
			return ch.xi[843] ?? ch.xj(843, 15848, 13);
		}

		public static string bdz()
		{
			return ch.xi[844] ?? ch.xj(844, 15861, 12);
		}

		public static string bea()
		{
			return ch.xi[845] ?? ch.xj(845, 15873, 13);
		}

		public static string beb()
		{
			return ch.xi[846] ?? ch.xj(846, 15886, 6);
		}

		public static string bec()
		{
			return ch.xi[847] ?? ch.xj(847, 15892, 14);
		}

		public static string bed()
		{
			return ch.xi[848] ?? ch.xj(848, 15906, 10);
		}

		public static string bee()
		{
			return ch.xi[849] ?? ch.xj(849, 15916, 8);
		}

		public static string bef()
		{
			return ch.xi[850] ?? ch.xj(850, 15924, 6);
		}

		public static string beg()
		{
			return ch.xi[851] ?? ch.xj(851, 15930, 11);
		}

		public static string beh()
		{
			return ch.xi[852] ?? ch.xj(852, 15941, 4);
		}

		public static string bei()
		{
			return ch.xi[853] ?? ch.xj(853, 15945, 12);
		}

		public static string bej()
		{
			return ch.xi[854] ?? ch.xj(854, 15957, 3);
		}

		public static string bek()
		{
			// bek sits at slot 855 with a count of 1, so bel's start, 15961, is one above bek's
			// 15960.
			return ch.xi[855] ?? ch.xj(855, 15960, 1);
		}

		public static string bel()
		{
			return ch.xi[856] ?? ch.xj(856, 15961, 7);
		}

		public static string bem()
		{
			return ch.xi[857] ?? ch.xj(857, 15968, 5);
		}

		public static string ben()
		{
			return ch.xi[858] ?? ch.xj(858, 15973, 2);
		}

		public static string beo()
		{
			return ch.xi[859] ?? ch.xj(859, 15975, 8);
		}

		public static string bep()
		{
			return ch.xi[860] ?? ch.xj(860, 15983, 8);
		}

		public static string beq()
		{
			return ch.xi[861] ?? ch.xj(861, 15991, 10);
		}

		public static string ber()
		{
			return ch.xi[862] ?? ch.xj(862, 16001, 11);
		}

		public static string bes()
		{
			return ch.xi[863] ?? ch.xj(863, 16012, 3);
		}

		public static string bet()
		{
			return ch.xi[864] ?? ch.xj(864, 16015, 2);
		}

		public static string beu()
		{
			// beu, bev and bew pass three counts of 1 in a row, at starts 16017, 16018 and 16019.
			// bex then starts at 16020.
			return ch.xi[865] ?? ch.xj(865, 16017, 1);
		}

		public static string bev()
		{
			return ch.xi[866] ?? ch.xj(866, 16018, 1);
		}

		public static string bew()
		{
			return ch.xi[867] ?? ch.xj(867, 16019, 1);
		}

		public static string bex()
		{
			return ch.xi[868] ?? ch.xj(868, 16020, 5);
		}

		public static string bey()
		{
			// bey's count of 22 takes the chain from 16025 to 16047, the start bez uses.
			return ch.xi[869] ?? ch.xj(869, 16025, 22);
		}

		public static string bez()
		{
			return ch.xi[870] ?? ch.xj(870, 16047, 9);
		}

		public static string bfa()
		{
			return ch.xi[871] ?? ch.xj(871, 16056, 5);
		}

		public static string bfb()
		{
			return ch.xi[872] ?? ch.xj(872, 16061, 6);
		}

		public static string bfc()
		{
			return ch.xi[873] ?? ch.xj(873, 16067, 5);
		}

		public static string bfd()
		{
			return ch.xi[874] ?? ch.xj(874, 16072, 10);
		}

		public static string bfe()
		{
			return ch.xi[875] ?? ch.xj(875, 16082, 6);
		}

		public static string bff()
		{
			return ch.xi[876] ?? ch.xj(876, 16088, 15);
		}

		public static string bfg()
		{
			return ch.xi[877] ?? ch.xj(877, 16103, 6);
		}

		public static string bfh()
		{
			return ch.xi[878] ?? ch.xj(878, 16109, 11);
		}

		public static string bfi()
		{
			return ch.xi[879] ?? ch.xj(879, 16120, 4);
		}

		public static string bfj()
		{
			return ch.xi[880] ?? ch.xj(880, 16124, 5);
		}

		public static string bfk()
		{
			return ch.xi[881] ?? ch.xj(881, 16129, 4);
		}

		public static string bfl()
		{
			return ch.xi[882] ?? ch.xj(882, 16133, 4);
		}

		public static string bfm()
		{
			return ch.xi[883] ?? ch.xj(883, 16137, 18);
		}

		public static string bfn()
		{
			return ch.xi[884] ?? ch.xj(884, 16155, 4);
		}

		public static string bfo()
		{
			return ch.xi[885] ?? ch.xj(885, 16159, 10);
		}

		public static string bfp()
		{
			return ch.xi[886] ?? ch.xj(886, 16169, 10);
		}

		public static string bfq()
		{
			return ch.xi[887] ?? ch.xj(887, 16179, 11);
		}

		public static string bfr()
		{
			// bfr passes count 48 and bfs passes count 49. The two steps give 16238 and then
			// 16287.
			return ch.xi[888] ?? ch.xj(888, 16190, 48);
		}

		public static string bfs()
		{
			return ch.xi[889] ?? ch.xj(889, 16238, 49);
		}

		public static string bft()
		{
			return ch.xi[890] ?? ch.xj(890, 16287, 8);
		}

		public static string bfu()
		{
			// From bft to bgg the counts stay at 8, 9 or 11. For example, the starts step 16287,
			// 16295, 16303, 16311, and then 16320 after bfw's count of 9.
			return ch.xi[891] ?? ch.xj(891, 16295, 8);
		}

		public static string bfv()
		{
			return ch.xi[892] ?? ch.xj(892, 16303, 8);
		}

		public static string bfw()
		{
			return ch.xi[893] ?? ch.xj(893, 16311, 9);
		}

		public static string bfx()
		{
			return ch.xi[894] ?? ch.xj(894, 16320, 8);
		}

		public static string bfy()
		{
			return ch.xi[895] ?? ch.xj(895, 16328, 8);
		}

		public static string bfz()
		{
			return ch.xi[896] ?? ch.xj(896, 16336, 8);
		}

		public static string bga()
		{
			return ch.xi[897] ?? ch.xj(897, 16344, 9);
		}

		public static string bgb()
		{
			return ch.xi[898] ?? ch.xj(898, 16353, 9);
		}

		public static string bgc()
		{
			return ch.xi[899] ?? ch.xj(899, 16362, 9);
		}

		public static string bgd()
		{
			return ch.xi[900] ?? ch.xj(900, 16371, 9);
		}

		public static string bge()
		{
			// bgd and bge both pass count 9, so the starts go 16371, 16380 and then 16389. bgf and
			// bgg each add 11, which reaches 16411 at bgh.
			return ch.xi[901] ?? ch.xj(901, 16380, 9);
		}

		public static string bgf()
		{
			return ch.xi[902] ?? ch.xj(902, 16389, 11);
		}

		public static string bgg()
		{
			return ch.xi[903] ?? ch.xj(903, 16400, 11);
		}

		public static string bgh()
		{
			return ch.xi[904] ?? ch.xj(904, 16411, 4);
		}

		public static string bgi()
		{
			// bgi has count 1 at 16415, so bgj starts at 16416 and then runs 19 more to 16435.
			return ch.xi[905] ?? ch.xj(905, 16415, 1);
		}

		public static string bgj()
		{
			return ch.xi[906] ?? ch.xj(906, 16416, 19);
		}

		public static string bgk()
		{
			return ch.xi[907] ?? ch.xj(907, 16435, 4);
		}

		public static string bgl()
		{
			return ch.xi[908] ?? ch.xj(908, 16439, 8);
		}

		public static string bgm()
		{
			// bgm passes count 82, and 16447 + 82 = 16529 is bgn's start.
			return ch.xi[909] ?? ch.xj(909, 16447, 82);
		}

		public static string bgn()
		{
			return ch.xi[910] ?? ch.xj(910, 16529, 15);
		}

		public static string bgo()
		{
			return ch.xi[911] ?? ch.xj(911, 16544, 3);
		}

		public static string bgp()
		{
			return ch.xi[912] ?? ch.xj(912, 16547, 3);
		}

		public static string bgq()
		{
			return ch.xi[913] ?? ch.xj(913, 16550, 7);
		}

		public static string bgr()
		{
			return ch.xi[914] ?? ch.xj(914, 16557, 8);
		}

		public static string bgs()
		{
			return ch.xi[915] ?? ch.xj(915, 16565, 7);
		}

		public static string bgt()
		{
			return ch.xi[916] ?? ch.xj(916, 16572, 4);
		}

		public static string bgu()
		{
			return ch.xi[917] ?? ch.xj(917, 16576, 4);
		}

		public static string bgv()
		{
			return ch.xi[918] ?? ch.xj(918, 16580, 18);
		}

		public static string bgw()
		{
			return ch.xi[919] ?? ch.xj(919, 16598, 22);
		}

		public static string bgx()
		{
			return ch.xi[920] ?? ch.xj(920, 16620, 21);
		}

		public static string bgy()
		{
			return ch.xi[921] ?? ch.xj(921, 16641, 8);
		}

		public static string bgz()
		{
			return ch.xi[922] ?? ch.xj(922, 16649, 25);
		}

		public static string bha()
		{
			return ch.xi[923] ?? ch.xj(923, 16674, 10);
		}

		public static string bhb()
		{
			return ch.xi[924] ?? ch.xj(924, 16684, 14);
		}

		public static string bhc()
		{
			return ch.xi[925] ?? ch.xj(925, 16698, 9);
		}

		public static string bhd()
		{
			return ch.xi[926] ?? ch.xj(926, 16707, 9);
		}

		public static string bhe()
		{
			return ch.xi[927] ?? ch.xj(927, 16716, 13);
		}

		public static string bhf()
		{
			return ch.xi[928] ?? ch.xj(928, 16729, 3);
		}

		public static string bhg()
		{
			return ch.xi[929] ?? ch.xj(929, 16732, 3);
		}

		public static string bhh()
		{
			return ch.xi[930] ?? ch.xj(930, 16735, 8);
		}

		public static string bhi()
		{
			return ch.xi[931] ?? ch.xj(931, 16743, 13);
		}

		public static string bhj()
		{
			return ch.xi[932] ?? ch.xj(932, 16756, 7);
		}

		public static string bhk()
		{
			return ch.xi[933] ?? ch.xj(933, 16763, 2);
		}

		public static string bhl()
		{
			return ch.xi[934] ?? ch.xj(934, 16765, 2);
		}

		public static string bhm()
		{
			return ch.xi[935] ?? ch.xj(935, 16767, 8);
		}

		public static string bhn()
		{
			// bhn through bhq each pass count 12, so their starts are 16775, 16787, 16799 and
			// 16811. bhr then starts at 16823.
			return ch.xi[936] ?? ch.xj(936, 16775, 12);
		}

		public static string bho()
		{
			return ch.xi[937] ?? ch.xj(937, 16787, 12);
		}

		public static string bhp()
		{
			return ch.xi[938] ?? ch.xj(938, 16799, 12);
		}

		public static string bhq()
		{
			return ch.xi[939] ?? ch.xj(939, 16811, 12);
		}

		public static string bhr()
		{
			return ch.xi[940] ?? ch.xj(940, 16823, 13);
		}

		public static string bhs()
		{
			return ch.xi[941] ?? ch.xj(941, 16836, 7);
		}

		public static string bht()
		{
			return ch.xi[942] ?? ch.xj(942, 16843, 2);
		}

		public static string bhu()
		{
			return ch.xi[943] ?? ch.xj(943, 16845, 5);
		}

		public static string bhv()
		{
			return ch.xi[944] ?? ch.xj(944, 16850, 14);
		}

		public static string bhw()
		{
			return ch.xi[945] ?? ch.xj(945, 16864, 11);
		}

		public static string bhx()
		{
			return ch.xi[946] ?? ch.xj(946, 16875, 15);
		}

		public static string bhy()
		{
			return ch.xi[947] ?? ch.xj(947, 16890, 14);
		}

		public static string bhz()
		{
			return ch.xi[948] ?? ch.xj(948, 16904, 4);
		}

		public static string bia()
		{
			return ch.xi[949] ?? ch.xj(949, 16908, 19);
		}

		public static string bib()
		{
			return ch.xi[950] ?? ch.xj(950, 16927, 2);
		}

		public static string bic()
		{
			return ch.xi[951] ?? ch.xj(951, 16929, 18);
		}

		public static string bid()
		{
			// bid's count of 51 moves the chain from 16947 to 16998 for bie.
			return ch.xi[952] ?? ch.xj(952, 16947, 51);
		}

		public static string bie()
		{
			return ch.xi[953] ?? ch.xj(953, 16998, 9);
		}

		public static string bif()
		{
			return ch.xi[954] ?? ch.xj(954, 17007, 4);
		}

		public static string big()
		{
			return ch.xi[955] ?? ch.xj(955, 17011, 4);
		}

		public static string bih()
		{
			return ch.xi[956] ?? ch.xj(956, 17015, 4);
		}

		public static string bii()
		{
			return ch.xi[957] ?? ch.xj(957, 17019, 5);
		}

		public static string bij()
		{
			return ch.xi[958] ?? ch.xj(958, 17024, 4);
		}

		public static string bik()
		{
			return ch.xi[959] ?? ch.xj(959, 17028, 9);
		}

		public static string bil()
		{
			return ch.xi[960] ?? ch.xj(960, 17037, 3);
		}

		public static string bim()
		{
			return ch.xi[961] ?? ch.xj(961, 17040, 3);
		}

		public static string bin()
		{
			return ch.xi[962] ?? ch.xj(962, 17043, 10);
		}

		public static string bio()
		{
			return ch.xi[963] ?? ch.xj(963, 17053, 8);
		}

		public static string bip()
		{
			return ch.xi[964] ?? ch.xj(964, 17061, 3);
		}

		public static string biq()
		{
			return ch.xi[965] ?? ch.xj(965, 17064, 6);
		}

		public static string bir()
		{
			return ch.xi[966] ?? ch.xj(966, 17070, 9);
		}

		public static string bis()
		{
			return ch.xi[967] ?? ch.xj(967, 17079, 9);
		}

		public static string bit()
		{
			return ch.xi[968] ?? ch.xj(968, 17088, 4);
		}

		public static string biu()
		{
			return ch.xi[969] ?? ch.xj(969, 17092, 9);
		}

		public static string biv()
		{
			return ch.xi[970] ?? ch.xj(970, 17101, 8);
		}

		public static string biw()
		{
			return ch.xi[971] ?? ch.xj(971, 17109, 9);
		}

		public static string bix()
		{
			return ch.xi[972] ?? ch.xj(972, 17118, 9);
		}

		public static string biy()
		{
			return ch.xi[973] ?? ch.xj(973, 17127, 14);
		}

		public static string biz()
		{
			return ch.xi[974] ?? ch.xj(974, 17141, 8);
		}

		public static string bja()
		{
			return ch.xi[975] ?? ch.xj(975, 17149, 8);
		}

		public static string bjb()
		{
			return ch.xi[976] ?? ch.xj(976, 17157, 8);
		}

		public static string bjc()
		{
			return ch.xi[977] ?? ch.xj(977, 17165, 4);
		}

		public static string bjd()
		{
			return ch.xi[978] ?? ch.xj(978, 17169, 9);
		}

		public static string bje()
		{
			return ch.xi[979] ?? ch.xj(979, 17178, 7);
		}

		public static string bjf()
		{
			return ch.xi[980] ?? ch.xj(980, 17185, 9);
		}

		public static string bjg()
		{
			return ch.xi[981] ?? ch.xj(981, 17194, 11);
		}

		public static string bjh()
		{
			return ch.xi[982] ?? ch.xj(982, 17205, 6);
		}

		public static string bji()
		{
			return ch.xi[983] ?? ch.xj(983, 17211, 9);
		}

		public static string bjj()
		{
			return ch.xi[984] ?? ch.xj(984, 17220, 11);
		}

		public static string bjk()
		{
			return ch.xi[985] ?? ch.xj(985, 17231, 6);
		}

		public static string bjl()
		{
			return ch.xi[986] ?? ch.xj(986, 17237, 9);
		}

		public static string bjm()
		{
			return ch.xi[987] ?? ch.xj(987, 17246, 10);
		}

		public static string bjn()
		{
			return ch.xi[988] ?? ch.xj(988, 17256, 5);
		}

		public static string bjo()
		{
			return ch.xi[989] ?? ch.xj(989, 17261, 9);
		}

		public static string bjp()
		{
			return ch.xi[990] ?? ch.xj(990, 17270, 13);
		}

		public static string bjq()
		{
			return ch.xi[991] ?? ch.xj(991, 17283, 8);
		}

		public static string bjr()
		{
			return ch.xi[992] ?? ch.xj(992, 17291, 9);
		}

		public static string bjs()
		{
			return ch.xi[993] ?? ch.xj(993, 17300, 12);
		}

		public static string bjt()
		{
			return ch.xi[994] ?? ch.xj(994, 17312, 7);
		}

		public static string bju()
		{
			return ch.xi[995] ?? ch.xj(995, 17319, 9);
		}

		public static string bjv()
		{
			return ch.xi[996] ?? ch.xj(996, 17328, 13);
		}

		public static string bjw()
		{
			return ch.xi[997] ?? ch.xj(997, 17341, 8);
		}

		public static string bjx()
		{
			return ch.xi[998] ?? ch.xj(998, 17349, 9);
		}

		public static string bjy()
		{
			return ch.xi[999] ?? ch.xj(999, 17358, 13);
		}

		public static string bjz()
		{
			// Slot 1000 follows slot 999 like any other. Its start 17371 is bjy's 17358 plus 13.
			return ch.xi[1000] ?? ch.xj(1000, 17371, 8);
		}

		public static string bka()
		{
			return ch.xi[1001] ?? ch.xj(1001, 17379, 9);
		}

		public static string bkb()
		{
			return ch.xi[1002] ?? ch.xj(1002, 17388, 12);
		}

		public static string bkc()
		{
			return ch.xi[1003] ?? ch.xj(1003, 17400, 8);
		}

		public static string bkd()
		{
			return ch.xi[1004] ?? ch.xj(1004, 17408, 9);
		}

		public static string bke()
		{
			return ch.xi[1005] ?? ch.xj(1005, 17417, 4);
		}

		public static string bkf()
		{
			return ch.xi[1006] ?? ch.xj(1006, 17421, 9);
		}

		public static string bkg()
		{
			return ch.xi[1007] ?? ch.xj(1007, 17430, 8);
		}

		public static string bkh()
		{
			return ch.xi[1008] ?? ch.xj(1008, 17438, 9);
		}

		public static string bki()
		{
			return ch.xi[1009] ?? ch.xj(1009, 17447, 7);
		}

		public static string bkj()
		{
			return ch.xi[1010] ?? ch.xj(1010, 17454, 3);
		}

		public static string bkk()
		{
			return ch.xi[1011] ?? ch.xj(1011, 17457, 9);
		}

		public static string bkl()
		{
			return ch.xi[1012] ?? ch.xj(1012, 17466, 7);
		}

		public static string bkm()
		{
			return ch.xi[1013] ?? ch.xj(1013, 17473, 9);
		}

		public static string bkn()
		{
			return ch.xi[1014] ?? ch.xj(1014, 17482, 9);
		}

		public static string bko()
		{
			return ch.xi[1015] ?? ch.xj(1015, 17491, 9);
		}

		public static string bkp()
		{
			return ch.xi[1016] ?? ch.xj(1016, 17500, 9);
		}

		public static string bkq()
		{
			return ch.xi[1017] ?? ch.xj(1017, 17509, 5);
		}

		public static string bkr()
		{
			// bkr passes count 49, which gives 17514 + 49 = 17563 for bks.
			return ch.xi[1018] ?? ch.xj(1018, 17514, 49);
		}

		public static string bks()
		{
			return ch.xi[1019] ?? ch.xj(1019, 17563, 8);
		}

		public static string bkt()
		{
			return ch.xi[1020] ?? ch.xj(1020, 17571, 4);
		}

		public static string bku()
		{
			return ch.xi[1021] ?? ch.xj(1021, 17575, 28);
		}

		public static string bkv()
		{
			return ch.xi[1022] ?? ch.xj(1022, 17603, 8);
		}

		public static string bkw()
		{
			// bku's count of 28 and bkw's count of 29 carry the chain to 17603 and then 17640.
			return ch.xi[1023] ?? ch.xj(1023, 17611, 29);
		}

		public static string bkx()
		{
			// Slot 1024 has count 1 at 17640, so bky starts at 17641.
			return ch.xi[1024] ?? ch.xj(1024, 17640, 1);
		}

		public static string bky()
		{
			return ch.xi[1025] ?? ch.xj(1025, 17641, 2);
		}

		public static string bkz()
		{
			return ch.xi[1026] ?? ch.xj(1026, 17643, 3);
		}

		public static string bla()
		{
			return ch.xi[1027] ?? ch.xj(1027, 17646, 3);
		}

		public static string blb()
		{
			return ch.xi[1028] ?? ch.xj(1028, 17649, 5);
		}

		public static string blc()
		{
			// blc passes 564, the largest count in the file, and 17654 + 564 = 18218 is bld's
			// start.
			return ch.xi[1029] ?? ch.xj(1029, 17654, 564);
		}

		public static string bld()
		{
			return ch.xi[1030] ?? ch.xj(1030, 18218, 4);
		}

		public static string ble()
		{
			return ch.xi[1031] ?? ch.xj(1031, 18222, 4);
		}

		public static string blf()
		{
			return ch.xi[1032] ?? ch.xj(1032, 18226, 4);
		}

		public static string blg()
		{
			// From bld to blr every count is 4 except blg's 3. Thirteen steps of 4 plus one step
			// of 3 give 18218 + 55 = 18273, which is blr's start.
			return ch.xi[1033] ?? ch.xj(1033, 18230, 3);
		}

		public static string blh()
		{
			return ch.xi[1034] ?? ch.xj(1034, 18233, 4);
		}

		public static string bli()
		{
			return ch.xi[1035] ?? ch.xj(1035, 18237, 4);
		}

		public static string blj()
		{
			return ch.xi[1036] ?? ch.xj(1036, 18241, 4);
		}

		public static string blk()
		{
			return ch.xi[1037] ?? ch.xj(1037, 18245, 4);
		}

		public static string bll()
		{
			return ch.xi[1038] ?? ch.xj(1038, 18249, 4);
		}

		public static string blm()
		{
			return ch.xi[1039] ?? ch.xj(1039, 18253, 4);
		}

		public static string bln()
		{
			return ch.xi[1040] ?? ch.xj(1040, 18257, 4);
		}

		public static string blo()
		{
			return ch.xi[1041] ?? ch.xj(1041, 18261, 4);
		}

		public static string blp()
		{
			return ch.xi[1042] ?? ch.xj(1042, 18265, 4);
		}

		public static string blq()
		{
			return ch.xi[1043] ?? ch.xj(1043, 18269, 4);
		}

		public static string blr()
		{
			return ch.xi[1044] ?? ch.xj(1044, 18273, 3);
		}

		public static string bls()
		{
			return ch.xi[1045] ?? ch.xj(1045, 18276, 10);
		}

		public static string blt()
		{
			return ch.xi[1046] ?? ch.xj(1046, 18286, 11);
		}

		public static string blu()
		{
			return ch.xi[1047] ?? ch.xj(1047, 18297, 6);
		}

		public static string blv()
		{
			return ch.xi[1048] ?? ch.xj(1048, 18303, 3);
		}

		public static string blw()
		{
			return ch.xi[1049] ?? ch.xj(1049, 18306, 4);
		}

		public static string blx()
		{
			return ch.xi[1050] ?? ch.xj(1050, 18310, 5);
		}

		public static string bly()
		{
			return ch.xi[1051] ?? ch.xj(1051, 18315, 18);
		}

		public static string blz()
		{
			return ch.xi[1052] ?? ch.xj(1052, 18333, 8);
		}

		public static string bma()
		{
			// bma's count of 18 leads from 18341 to 18359, and bmb's count of 19 then leads to
			// 18378.
			return ch.xi[1053] ?? ch.xj(1053, 18341, 18);
		}

		public static string bmb()
		{
			return ch.xi[1054] ?? ch.xj(1054, 18359, 19);
		}

		public static string bmc()
		{
			return ch.xi[1055] ?? ch.xj(1055, 18378, 3);
		}

		public static string bmd()
		{
			return ch.xi[1056] ?? ch.xj(1056, 18381, 3);
		}

		public static string bme()
		{
			return ch.xi[1057] ?? ch.xj(1057, 18384, 3);
		}

		public static string bmf()
		{
			return ch.xi[1058] ?? ch.xj(1058, 18387, 3);
		}

		public static string bmg()
		{
			return ch.xi[1059] ?? ch.xj(1059, 18390, 6);
		}

		public static string bmh()
		{
			return ch.xi[1060] ?? ch.xj(1060, 18396, 7);
		}

		public static string bmi()
		{
			return ch.xi[1061] ?? ch.xj(1061, 18403, 18);
		}

		public static string bmj()
		{
			return ch.xi[1062] ?? ch.xj(1062, 18421, 14);
		}

		public static string bmk()
		{
			return ch.xi[1063] ?? ch.xj(1063, 18435, 13);
		}

		public static string bml()
		{
			return ch.xi[1064] ?? ch.xj(1064, 18448, 5);
		}

		public static string bmm()
		{
			return ch.xi[1065] ?? ch.xj(1065, 18453, 10);
		}

		public static string bmn()
		{
			return ch.xi[1066] ?? ch.xj(1066, 18463, 10);
		}

		public static string bmo()
		{
			return ch.xi[1067] ?? ch.xj(1067, 18473, 3);
		}

		public static string bmp()
		{
			return ch.xi[1068] ?? ch.xj(1068, 18476, 7);
		}

		public static string bmq()
		{
			return ch.xi[1069] ?? ch.xj(1069, 18483, 5);
		}

		public static string bmr()
		{
			return ch.xi[1070] ?? ch.xj(1070, 18488, 9);
		}

		public static string bms()
		{
			return ch.xi[1071] ?? ch.xj(1071, 18497, 6);
		}

		public static string bmt()
		{
			return ch.xi[1072] ?? ch.xj(1072, 18503, 8);
		}

		public static string bmu()
		{
			return ch.xi[1073] ?? ch.xj(1073, 18511, 13);
		}

		public static string bmv()
		{
			return ch.xi[1074] ?? ch.xj(1074, 18524, 12);
		}

		public static string bmw()
		{
			return ch.xi[1075] ?? ch.xj(1075, 18536, 9);
		}

		public static string bmx()
		{
			return ch.xi[1076] ?? ch.xj(1076, 18545, 12);
		}

		public static string bmy()
		{
			return ch.xi[1077] ?? ch.xj(1077, 18557, 2);
		}

		public static string bmz()
		{
			// bmz passes 564 as well, at slot 1078. 18559 + 564 = 19123 is bna's start, so equal
			// counts still produce separate starts.
			return ch.xi[1078] ?? ch.xj(1078, 18559, 564);
		}

		public static string bna()
		{
			return ch.xi[1079] ?? ch.xj(1079, 19123, 16);
		}

		public static string bnb()
		{
			return ch.xi[1080] ?? ch.xj(1080, 19139, 8);
		}

		public static string bnc()
		{
			return ch.xi[1081] ?? ch.xj(1081, 19147, 4);
		}

		public static string bnd()
		{
			return ch.xi[1082] ?? ch.xj(1082, 19151, 4);
		}

		public static string bne()
		{
			return ch.xi[1083] ?? ch.xj(1083, 19155, 3);
		}

		public static string bnf()
		{
			return ch.xi[1084] ?? ch.xj(1084, 19158, 6);
		}

		public static string bng()
		{
			return ch.xi[1085] ?? ch.xj(1085, 19164, 8);
		}

		public static string bnh()
		{
			return ch.xi[1086] ?? ch.xj(1086, 19172, 10);
		}

		public static string bni()
		{
			return ch.xi[1087] ?? ch.xj(1087, 19182, 10);
		}

		public static string bnj()
		{
			return ch.xi[1088] ?? ch.xj(1088, 19192, 11);
		}

		public static string bnk()
		{
			return ch.xi[1089] ?? ch.xj(1089, 19203, 11);
		}

		public static string bnl()
		{
			return ch.xi[1090] ?? ch.xj(1090, 19214, 6);
		}

		public static string bnm()
		{
			return ch.xi[1091] ?? ch.xj(1091, 19220, 7);
		}

		public static string bnn()
		{
			// bnn is the third accessor with count 564. 19227 + 564 = 19791 gives bno's start.
			return ch.xi[1092] ?? ch.xj(1092, 19227, 564);
		}

		public static string bno()
		{
			return ch.xi[1093] ?? ch.xj(1093, 19791, 6);
		}

		public static string bnp()
		{
			return ch.xi[1094] ?? ch.xj(1094, 19797, 8);
		}

		public static string bnq()
		{
			return ch.xi[1095] ?? ch.xj(1095, 19805, 10);
		}

		public static string bnr()
		{
			return ch.xi[1096] ?? ch.xj(1096, 19815, 7);
		}

		public static string bns()
		{
			// bns passes count 1 at 19822, so bnt starts at 19823.
			return ch.xi[1097] ?? ch.xj(1097, 19822, 1);
		}

		public static string bnt()
		{
			return ch.xi[1098] ?? ch.xj(1098, 19823, 5);
		}

		public static string bnu()
		{
			return ch.xi[1099] ?? ch.xj(1099, 19828, 6);
		}

		public static string bnv()
		{
			return ch.xi[1100] ?? ch.xj(1100, 19834, 10);
		}

		public static string bnw()
		{
			return ch.xi[1101] ?? ch.xj(1101, 19844, 4);
		}

		public static string bnx()
		{
			return ch.xi[1102] ?? ch.xj(1102, 19848, 3);
		}

		public static string bny()
		{
			return ch.xi[1103] ?? ch.xj(1103, 19851, 4);
		}

		public static string bnz()
		{
			// bnz's count of 29 takes the chain from 19855 to 19884, the start boa uses.
			return ch.xi[1104] ?? ch.xj(1104, 19855, 29);
		}

		public static string boa()
		{
			return ch.xi[1105] ?? ch.xj(1105, 19884, 10);
		}

		public static string bob()
		{
			return ch.xi[1106] ?? ch.xj(1106, 19894, 8);
		}

		public static string boc()
		{
			return ch.xi[1107] ?? ch.xj(1107, 19902, 8);
		}

		public static string bod()
		{
			return ch.xi[1108] ?? ch.xj(1108, 19910, 3);
		}

		public static string boe()
		{
			return ch.xi[1109] ?? ch.xj(1109, 19913, 3);
		}

		public static string bof()
		{
			return ch.xi[1110] ?? ch.xj(1110, 19916, 8);
		}

		public static string bog()
		{
			// bog passes count 2 at 19924, which gives 19926 for boh.
			return ch.xi[1111] ?? ch.xj(1111, 19924, 2);
		}

		public static string boh()
		{
			// boh holds the highest slot here, 1112. Its start plus count, 19926 + 3 = 19929, ends
			// the chain, so the counts in this file sum to 19929 - 14114 = 5815.
			return ch.xi[1112] ?? ch.xj(1112, 19926, 3);
		}
	}
}
