/*
 * Maps Turkish number words to values: the words for 1 to 10, the tens from 20 to 90, and scale
 * words. AdditionalMapping and ExtendedMapping have no initializer, so they stay null until
 * assigned.
 */
using System.Collections.Generic;

namespace Sellario.Tr
{
	internal class AmountTextMapping
	{
		internal static Dictionary<string, int> OneDigitNumberMapping = new Dictionary<string, int>()
		{
			{"",0},
			{"Bir",1},
			{"İki",2},
			{"Üç",3},
			{"Dört",4},
			{"Beş",5},
			{"Altı",6},
			{"Yedi",7},
			{"Sekiz",8},
			{"Dokuz",9},
			{"On",10}
		};

		internal static Dictionary<string, int> TwoDigitNumberMapping = new Dictionary<string, int>()
		{
			{"Yirmi",20},
			{"Otuz",30},
			{"Kırk",40},
			{"Elli",50},
			{"Altmış",60},
			{"Yetmiş",70},
			{"Seksen",80},
			{"Doksan",90}					
		};

		/// <summary>
		/// Digit count of each scale value; for example, Bin is 1000, which has 4 digits.
		/// </summary>
		internal static Dictionary<string, int> DigitCharPos = new Dictionary<string, int>()
		{
			{"Yüz",3},
			{"Bin",4},
			{"Milyon",7},
			{"Milyar",10}
		};

		internal static Dictionary<string, int> AdditionalMapping;

		internal static Dictionary<string, int> ExtendedMapping;
	}
}
