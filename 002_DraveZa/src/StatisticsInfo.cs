/*
 * Gathers a player's hole cards, the board cards and the player count, then computes hand
 * statistics through PokerStatistics when Calculate is called. Calculate always fills Winning by
 * simulation. When SimulateOnly is false and the hole cards and flop are known, it also fills
 * CurrentHand, and on the flop or turn it fills PossibleCombinations. Callers must set the cards
 * and PlayersCount before Calculate and read the results afterwards.
 */
using System;
using System.Collections.Generic;

namespace DraveZa
{
    public class StatisticsInfo
    {
        private int id = -1;
        /// <summary>
        /// -1 means unknown; the value is passed unchanged to the simulation.
        /// </summary>
        private int playersCount = -1;
        /// <summary>
        /// Card fields use 0 for "not dealt", and Calculate tests each against 0 to build the board
        /// and to choose a routine.
        /// </summary>
        private int preflop1 = 0;
        private int preflop2 = 0;
        private int flop1 = 0;
        private int flop2 = 0;
        private int flop3 = 0;
        private int turn = 0;
        private int river = 0;
        /// <summary>
        /// -1 until Calculate runs, which is the only place it is set.
        /// </summary>
        private double winning = -1;
        private Combination currentHand;
        /// <summary>
        /// Stays null until a flop or turn calculation with SimulateOnly false; the river branch
        /// does not assign it, so it keeps any earlier value.
        /// </summary>
        private COMBINATION_INFO[] possibleCombinations = null;
        /// <summary>
        /// True by default, so Calculate only computes Winning unless this is set to false.
        /// </summary>
        private bool simulateOnly = true;
        /// <summary>
        /// unique id (index of statistics used by HandDatabase, parameters should be Hand.StatisticsId and HandDatabase.InUseStatisticsIndex)
        /// </summary>
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        /// <summary>
        /// list of possible combinations and theirs probabilities
        /// </summary>
        public COMBINATION_INFO[] PossibleCombinations
        {
            get { return this.possibleCombinations; }
            set { this.possibleCombinations = value; }
        }
        /// <summary>
        /// only simulate winning probability, do not calculate possible combinations
        /// </summary>
        public bool SimulateOnly
        {
            get { return this.simulateOnly; }
            set { this.simulateOnly = value; }
        }
        /// <summary>
        /// card1 of pocket cards
        /// </summary>
        public int Preflop1
        {
            get { return this.preflop1; }
            set { this.preflop1 = value; }
        }
        /// <summary>
        /// card2 of pocket cards
        /// </summary>
        public int Preflop2
        {
            get { return this.preflop2; }
            set { this.preflop2 = value; }
        }
        /// <summary>
        /// card1 of flop
        /// </summary>
        public int Flop1
        {
            get { return this.flop1; }
            set { this.flop1 = value; }
        }
        /// <summary>
        /// card2 of flop
        /// </summary>
        public int Flop2
        {
            get { return this.flop2; }
            set { this.flop2 = value; }
        }
        /// <summary>
        /// card3 of flop
        /// </summary>
        public int Flop3
        {
            get { return this.flop3; }
            set { this.flop3 = value; }
        }
        /// <summary>
        /// turn card
        /// </summary>
        public int Turn
        {
            get { return this.turn; }
            set { this.turn = value; }
        }
        /// <summary>
        /// river card
        /// </summary>
        public int River
        {
            get { return this.river; }
            set { this.river = value; }
        }
        /// <summary>
        /// number of players in Hand (-1 defined as unknown)
        /// </summary>
        public int PlayersCount
        {
            get { return this.playersCount; }
            set { this.playersCount = value; }
        }
        /// <summary>
        /// winning probability computed by simulation
        /// </summary>
        public double Winning
        {
            get { return this.winning; }
        }
        /// <summary>
        /// current hand combination (flush, straight, two pairs, etc.)
        /// </summary>
        public Combination CurrentHand
        {
            get { return this.currentHand; }
            set { this.currentHand = value; }
        }
        /// <summary>
        /// call statistical calculation
        /// </summary>
        public void Calculate()
        {
            // Filled by Simulate through ref; only the first entry of each is read afterwards.
            int[] wins = null, ties = null;
            int simulations = 10000;
            List<int> board = new List<int>();
            // Only flop1 is tested, and when it is non-zero all three flop cards are added.
            // Example: flop 10, 20, 30, turn 40 and river 0 give the board {10, 20, 30, 40}.
            if (this.flop1 != 0)
            {
                board.Add(flop1);
                board.Add(flop2);
                board.Add(flop3);

            }
            // Turn and river are each checked on their own, so the board keeps the order flop,
            // turn, river.
            if (this.turn != 0)
            {
                board.Add(this.turn);
            }
            if (this.river != 0)
            {
                board.Add(this.river);
            }
            // Passes the two hole cards, the board built above and playersCount. wins and ties
            // come back filled, and the next line turns them into a percentage.
            PokerStatistics.Simulate(new int[] { preflop1, preflop2 }, board.ToArray(), this.playersCount, ref simulations, -1, null, IntPtr.Zero, ref wins, ref ties);
            // Percentage over a fixed 10000. Example: 4500 in the first entry of wins and 300 in
            // the first entry of ties give 48.
            this.winning = (wins[0] + ties[0]) * 100d / 10000;

            // Combination analysis runs only when SimulateOnly has been set to false.
            if (!simulateOnly)
            {
                // All five of the hole and flop cards must be non-zero; otherwise CurrentHand and
                // PossibleCombinations keep their previous values.
                if ((this.preflop1 != 0) && (this.preflop2 != 0) && (this.flop1 != 0) && (this.flop2 != 0) && (this.flop3 != 0))
                {
                    COMBINATION_INFO[] turnCombinations = null, riverCombinations = null;
                    // These ref variables receive the routines' outputs; only currentCombination
                    // and the combination arrays are stored, and the rest are dropped when
                    // Calculate returns.
                    int currentCombination = 0, currentRank = 0, turnBest = 0, turnBestRank = 0, riverBest = 0, riverBestRank = 0, opponentsBest = 0, opponentsBestRank = 0, turnOpponentsBest = 0, turnOpponentsBestRank = 0, riverOpponentsBest = 0, riverOpponentsBestRank = 0, totalHands = 0;
                    // The first later card still at 0 chooses the routine: a turn of 0 uses the
                    // flop routine, a river of 0 uses the turn routine, and otherwise the river
                    // routine runs. Example: turn 40 with river 0 chooses the turn routine.
                    if (this.turn == 0)
                    {
                        PokerStatistics.CalculateFlopCombinationProbabilities(preflop1, preflop2, flop1, flop2, flop3, ref currentCombination, ref currentRank, ref turnBest, ref turnBestRank, ref riverBest, ref riverBestRank, ref opponentsBest, ref opponentsBestRank, ref turnOpponentsBest, ref turnOpponentsBestRank, ref riverOpponentsBest, ref riverOpponentsBestRank, ref totalHands,
                            ref turnCombinations, ref riverCombinations);
                        // On the flop, PossibleCombinations takes the turn array; the river array
                        // is also produced but not kept.
                        possibleCombinations = turnCombinations;
                        // The packed combination value is stored as a Combination, which decodes
                        // its type and cards on demand.
                        currentHand = new Combination(currentCombination);
                    }
                    else if (this.river == 0)
                    {
                        PokerStatistics.CalculateTurnCombinationProbabilities(preflop1, preflop2, flop1, flop2, flop3, this.turn, ref currentCombination, ref currentRank, ref riverBest, ref riverBestRank, ref opponentsBest, ref opponentsBestRank, ref riverOpponentsBest, ref riverOpponentsBestRank, ref totalHands, ref riverCombinations);
                        possibleCombinations = riverCombinations;
                        currentHand = new Combination(currentCombination);
                    }
                    else
                    {
                        // The river routine returns no combination array, so only CurrentHand is
                        // updated here.
                        PokerStatistics.CalculateRiverCombinationProbabilities(preflop1, preflop2, flop1, flop2, flop3, this.turn, this.river, ref currentCombination, ref currentRank, ref opponentsBest, ref opponentsBestRank, ref totalHands);
                        currentHand = new Combination(currentCombination);
                    }
                }
            }
        }
    }
}
