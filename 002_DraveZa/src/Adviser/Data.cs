/*
 * Adapts the adviser's internal card and auto-load profile settings to the Public interfaces.
 * CardAdapter converts a Card's FACE and SUIT values to PPLFace and PPLSuit once, at construction,
 * and keeps them with the card's Id. AutoLoadProfileSettingsAdapter forwards each read to the
 * settings object it was given.
 */
using System;

namespace DraveZa.Adviser {
	public class CardAdapter : Public.IPPLCard {
		private Card card;
		private Public.PPLFace face;
		private int id;
		
		public CardAdapter(int id) : this(new Card(id)) {}
		
		/// <summary>
		/// Throws ArgumentNullException for a null card; otherwise Face, Suit and Id are copied
		/// here, and later reads return these copies.
		/// </summary>
		public CardAdapter(Card card) {
			if (card == null) {
				throw new ArgumentNullException("card");
			}
			
			// A FACE value outside these thirteen cases leaves face at the default value of
			// PPLFace.
			switch (card.Face) {
				case FACE.FACE_2:
					face = Public.PPLFace.Two;
					break;
				case FACE.FACE_3:
					face = Public.PPLFace.Three;
					break;
				case FACE.FACE_4:
					face = Public.PPLFace.Four;
					break;
				case FACE.FACE_5:
					face = Public.PPLFace.Five;
					break;
				case FACE.FACE_6:
					face = Public.PPLFace.Six;
					break;
				case FACE.FACE_7:
					face = Public.PPLFace.Seven;
					break;
				case FACE.FACE_8:
					face = Public.PPLFace.Eight;
					break;
				case FACE.FACE_9:
					face = Public.PPLFace.Nine;
					break;
				case FACE.FACE_T:
					face = Public.PPLFace.Ten;
					break;
				case FACE.FACE_J:
					face = Public.PPLFace.Jack;
					break;
				case FACE.FACE_Q:
					face = Public.PPLFace.Queen;
					break;
				case FACE.FACE_K:
					face = Public.PPLFace.King;
					break;
				case FACE.FACE_A:
					face = Public.PPLFace.Ace;
					break;
			}
			
			switch (card.Suit) {
				case SUIT.SUIT_C:
					suit = Public.PPLSuit.Clubs;
					break;
				case SUIT.SUIT_D:
					suit = Public.PPLSuit.Diamonds;
					break;
				case SUIT.SUIT_H:
					suit = Public.PPLSuit.Hearts;
					break;
				case SUIT.SUIT_S:
					suit = Public.PPLSuit.Spades;
					break;
			}
			id = card.Id;
		}
		
		public Public.PPLFace Face {
			get { return face; }
		}
		
		/// <summary>
		/// Starts as -1 cast to PPLSuit, so a card whose Suit matches none of the four cases
		/// reports this out-of-range value.
		/// </summary>
		private Public.PPLSuit suit = (Public.PPLSuit) (- 1);
		public Public.PPLSuit Suit {
			get { return suit; }
		}
		
		public int Id {
			get { return id; }
		}
	}
	
	
	public class AutoLoadProfileSettingsAdapter : Public.IPPLAutoLoadProfileSettings {
		
		private AutoLoadProfileSettings autoLoadProfileSettings;
		
		public AutoLoadProfileSettingsAdapter(AutoLoadProfileSettings settings) {
			this.autoLoadProfileSettings = settings;
		}
		
		public string TableTypeSettings {
			get { return autoLoadProfileSettings.TableTypeSettings; }
		}
		
		/// <summary>
		/// The first index is playerCount minus 2, so a two-player table reads row 0 and a
		/// six-player table row 4.
		/// </summary>
		public string GetProfile(string tableType, int playerCount) {
			return autoLoadProfileSettings[playerCount - 2, tableType];
		}
		
	}
}
