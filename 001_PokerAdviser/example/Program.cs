using System;
using Public;

namespace AdviceExample
{
    /// <summary>
    /// Usage: AdviceExample PLAYERCARDS [BOARDCARDS [POSITION [POTSTATE]]], cards written as in
    /// "AhKd" and "Ks7c2d", POSITION a PositionTypes name (default Button), POTSTATE a
    /// PotStateTypes name (default Check). Prints the advice of the Default profile.
    /// </summary>
    internal class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: AdviceExample PLAYERCARDS [BOARDCARDS [POSITION [POTSTATE]]]");
                return 1;
            }

            GameState gameState = new GameState();
            gameState.PlayerCards = Card.Parse(args[0]);
            gameState.BoardCards = Card.Parse(args.Length > 1 ? args[1] : string.Empty);
            gameState.PlayerPosition = (PPL_PlayerPosition)Enum.Parse(typeof(PokerProfile.Data.PositionTypes), args.Length > 2 ? args[2] : "Button");
            gameState.PotState = (PPL_PotState)Enum.Parse(typeof(PokerProfile.Data.PotStateTypes), args.Length > 3 ? args[3] : "Check");
            // Three, four and five board cards are the flop, the turn and the river.
            gameState.HandRoundType = gameState.BoardCards.Length == 0
                ? PPL_HandRoundType.PPL_HandRoundType_Preflop
                : PPL_HandRoundType.PPL_HandRoundType_Flop + (gameState.BoardCards.Length - 3);

            PokerAdviser.PokerAdviser adviser = new PokerAdviser.PokerAdviser();
            adviser.AutoLoadProfileSettings = new AutoLoadProfileSettings();
            adviser.NewGame();

            IPPLAdviceDebugInfo debugInfo;
            IPPLAdviceInfo adviceInfo;
            adviser.GetAdvice(gameState, out debugInfo, out adviceInfo);

            Console.WriteLine("Profile {0}, rule {1}: {2} {3}", debugInfo.ProfileName, debugInfo.RuleId, adviceInfo.Advice, adviceInfo.AdviceType);
            return 0;
        }
    }

    /// <summary>
    /// Plays the Default profile at every table.
    /// </summary>
    internal class AutoLoadProfileSettings : IPPLAutoLoadProfileSettings
    {
        public string GetProfile(string tableType, int playerCount)
        {
            return "Default";
        }

        public string TableTypeSettings
        {
            get { return "Default"; }
        }
    }

    internal class Card : IPPLCard
    {
        private PPLFace face;
        private PPLSuit suit;

        /// <summary>
        /// Reads two characters a card: the face (2-9, T, J, Q, K, A), then the suit (c, d, h, s).
        /// </summary>
        public static IPPLCard[] Parse(string text)
        {
            IPPLCard[] cards = new IPPLCard[text.Length / 2];
            for (int i = 0; i < cards.Length; i++)
            {
                Card card = new Card();
                card.face = (PPLFace)("23456789TJQKA".IndexOf(text[2 * i]) + 2);
                card.suit = (PPLSuit)("cdhs".IndexOf(text[2 * i + 1]) + 1);
                cards[i] = card;
            }
            return cards;
        }

        public PPLFace Face
        {
            get { return face; }
        }

        public PPLSuit Suit
        {
            get { return suit; }
        }

        public int Id
        {
            get { return 0; }
        }
    }

    /// <summary>
    /// A game state at a table of six, big blind 2, with 10 in the pot.
    /// </summary>
    internal class GameState : IPPLGameState
    {
        public PPL_HandRoundType HandRoundType { get; set; }
        public PPL_PlayerPosition PlayerPosition { get; set; }
        public PPL_PotState PotState { get; set; }
        public IPPLCard[] PlayerCards { get; set; }
        public IPPLCard[] BoardCards { get; set; }

        public int PlayersCount { get { return 6; } }
        public int PotPlayersCount { get { return 3; } }
        public string TableTypeName { get { return string.Empty; } }
        public int CallersCount { get { return 1; } }
        public double BigBlind { get { return 2; } }
        public double Pot { get { return 10; } }
        public double LastBet { get { return 2; } }
        public double PlayerStack { get { return 200; } }
        public double OpponentStack { get { return 200; } }
        public double PotOdds { get { return 5; } }
        public IntPtr WindowHandle { get { return IntPtr.Zero; } }
    }
}
