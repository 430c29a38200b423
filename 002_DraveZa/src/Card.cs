using System;

namespace DraveZa
{
	/// <summary>
	/// A playing card. Ids run from 1 to 52, suit by suit from the two to the ace (Id = Suit * 13 +
	/// Face - 1); 0 is no card.
	/// </summary>
	public class Card
	{
		private static string[] names = new string[] { "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "jack", "queen", "king", "ace" };
		private static string[] pluralNames = new string[] { "twos", "threes", "fours", "fives", "sixes", "sevens", "eights", "nines", "tens", "jacks", "queens", "kings", "aces" };

		private FACE face = FACE.FACE_EMPTY;
		private SUIT suit = SUIT.SUIT_EMPTY;

		public Card()
		{
		}

		public Card(int id)
		{
			if (id >= 1 && id <= 52)
			{
				suit = (SUIT)((id - 1) / 13);
				face = (FACE)((id - 1) % 13 + (int)FACE.FACE_2);
			}
		}

		public FACE Face
		{
			get { return face; }
			set { face = value; }
		}

		public SUIT Suit
		{
			get { return suit; }
			set { suit = value; }
		}

		public int Id
		{
			get { return IsFace(face) && suit != SUIT.SUIT_EMPTY ? (int)suit * 13 + (int)face - 1 : 0; }
		}

		/// <summary>
		/// The face's name, such as "Ace"; empty for no face.
		/// </summary>
		public string Name
		{
			get { return IsFace(face) ? DraveZa.Properties.Resources.ResourceManager.GetString("string_" + names[face - FACE.FACE_2]) : String.Empty; }
		}

		/// <summary>
		/// The face's name in the plural, such as "Aces"; empty for no face.
		/// </summary>
		public string NameS
		{
			get { return IsFace(face) ? DraveZa.Properties.Resources.ResourceManager.GetString("string_" + pluralNames[face - FACE.FACE_2]) : String.Empty; }
		}

		/// <summary>
		/// Whether a face is a real one, two to ace.
		/// </summary>
		public static bool IsFace(FACE face)
		{
			return face >= FACE.FACE_2 && face <= FACE.FACE_A;
		}
	}
}
