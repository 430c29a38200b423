/*
 * Collects the cards of a hand and grows a population of combination individuals from them.
 * AddCard tracks the two highest faces, keeps a face-sorted copy of the cards and adds a
 * single-card individual. AddIndividual then crosses members pairwise, round after round, until a
 * round adds nothing, and drops individuals that report IsDead. Dominant, ResultingDominant and
 * GetSubPopulation all read a separate finalized list, which FinalizePopulation builds lazily from
 * the population plus composites such as full houses, two pairs, inside straight draws and
 * straight flushes. Any addition or Reset clears that list, so the next query rebuilds it.
 */
using System;
using System.Collections.Generic;
using PokerAdviser.HandsAnalyze.GeneticHands.Individuals;
using PokerProfile.Data.Cards;

namespace PokerAdviser.HandsAnalyze.GeneticHands
{
    /// <summary>
    /// Population description
    /// </summary>
    public class Population
    {
        /// <summary>
        /// Gets the dominant Individual.
        /// </summary>
        public Individual Dominant
        {
            // Picks the finalized individual with the highest Fitness and breaks ties by the
            // stronger Type. For example, fitness 5, 7, 7 with types Pair, Card, Trip selects
            // index 0, then 1, then 2, because Trip beats Card at equal fitness.
            get
            {
                Individual dominant = null;

                int dominantIndex = 0;
                // Starting at zero means a member with Fitness of zero or below only displaces the
                // current choice through the equal-fitness, higher-Type branch; index 0 stays the
                // default otherwise.
                int dominantFitness = 0;

                // Rebuilds the composite individuals if an addition has cleared the cache since
                // the last query.
                FinalizePopulation();

                for (int i = 0, count = individualsFinalized.Count; i < count; i++)
                {
                    if (individualsFinalized[i].Fitness > dominantFitness)
                    {
                        dominantFitness = individualsFinalized[i].Fitness;
                        dominantIndex = i;
                    }
                    else if (individualsFinalized[i].Fitness == dominantFitness &&
                        individualsFinalized[i].Type > individualsFinalized[dominantIndex].Type)
                    {
                        dominantFitness = individualsFinalized[i].Fitness;
                        dominantIndex = i;
                    }
                }

                // Requires at least one finalized individual; with no cards added the list is
                // empty and this index throws.
                dominant = individualsFinalized[dominantIndex];

                return dominant;
            }
        }

        /// <summary>
        /// Gets the resulting dominant Individual.
        /// </summary>
        public Individual ResultingDominant
        {
            // Ignores Fitness and returns the individual with the strongest Type; because the
            // comparison is strict, the first of several equal types wins.
            get
            {
                Individual dominant = null;

                int dominantIndex = 0;
                // Unknown is below every real type, so the first real individual always replaces
                // it.
                IndividualTypes dominantType = IndividualTypes.Unknown;

                FinalizePopulation();

                for (int i = 0, count = individualsFinalized.Count; i < count; i++)
                {
                    if (individualsFinalized[i].Type > dominantType)
                    {
                        dominantType = individualsFinalized[i].Type;
                        dominantIndex = i;
                    }
                }

                dominant = individualsFinalized[dominantIndex];

                return dominant;
            }
        }

        /// <summary>
        /// Gets the Population sub set with the specified type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public List<Individual> GetSubPopulation(IndividualTypes type)
        {
            // Returns a new list holding the finalized individuals whose Type matches exactly,
            // composites included, so a request for Flush does not return straight flushes.
            List<Individual> result = new List<Individual>();

            FinalizePopulation();

            foreach (Individual individual in individualsFinalized)
            {
                if (individual.Type == type)
                {
                    result.Add(individual);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the individual.
        /// </summary>
        /// <param name="individual">The individual.</param>
        public void AddIndividual(Individual individual)
        {
            bool keepGoing = true;

            // Invalidates the finalized cache first, so composites are recomputed from the
            // population that includes this individual.
            individualsFinalized.Clear();

            individuals.Add(individual);
            // Crossing repeats because individuals created in one round are only crossed with the
            // others in the next round; the loop ends after the first round in which no pair
            // yields anything.
            while (keepGoing)
            {
                keepGoing = OvercrossPopulation();
            }
        }

        /// <summary>
        /// Adds the card, and puts the simple individual related to this card
        /// </summary>
        /// <param name="card">The card to add.</param>
        public void AddCard(Card card)
        {
            // A null card is ignored without changing any state.
            if (card != null)
            {
                // Keeps the two highest faces seen. Adding K, then 9, then A gives max K and
                // middle Two, then middle 9, then max A and middle K. A second K while max is K
                // raises middle to K, so a top pair shows as equal max and middle.
                if (card.Face > this.maxFace)
                {
                    this.middleFace = this.maxFace;
                    this.maxFace = card.Face;
                }
                else if (card.Face > this.middleFace)
                {
                    this.middleFace = card.Face;
                }

                cards.Add(card);

                if (cardsFaceSorted.Count == 0)
                {
                    cardsFaceSorted.Add(card);
                }
                else
                {
                    // Insertion sort: the card goes before the first card with a strictly greater
                    // face, so cards of equal face stay in order of addition. If no greater face
                    // exists, it is appended at the end.
                    for (int i = 0, count = cardsFaceSorted.Count; i < count; i++)
                    {
                        if (card.Face < cardsFaceSorted[i].Face)
                        {
    	                    cardsFaceSorted.Insert(i, card);
    	                    break;
                        }
                        else if (i == cardsFaceSorted.Count - 1)
                        {
                            cardsFaceSorted.Add(card);
    	                    break;
                        }
                    }
                }

    	        // We do add simple CardIndividual for each card
                Individual individual = new CardIndividual(card);
                // Triggers the crossing rounds, so the new card is combined with everything
                // already present.
                AddIndividual(individual);
            }
        }

        /// <summary>
        /// Gets cards.
        /// </summary>
        /// <value>The cards in order of addition.</value>
        public List<Card> Cards
        {
            // Returns the internal list rather than a copy, so callers see later additions and
            // Reset.
            get { return cards; }
        }

        /// <summary>
        /// Gets the face sorted cards.
        /// </summary>
        /// <value>The cards sorted by Face from minimum to maximum.</value>
        public List<Card> FaceSortedCards
        {
            // Also the internal list; FinalizePopulation scans it in ascending face order to find
            // cards that complete inside draws.
            get { return cardsFaceSorted; }
        }

        /// <summary>
        /// Gets the max face.
        /// </summary>
        /// <value>The max face.</value>
        public Face MaxFace
        {
            get { return this.maxFace; }
        }

        /// <summary>
        /// Gets the middle face.
        /// </summary>
        /// <value>The middle face.</value>
        public Face MiddleFace
        {
            get { return this.middleFace; }
        }

        /// <summary>
        /// Resets this population.
        /// </summary>
        public void Reset()
        {
            individualsFinalized.Clear();
            individuals.Clear();
            cards.Clear();
            cardsFaceSorted.Clear();
            // Restores the same starting state as the field initialisers, so the object can be
            // reused for a new hand.
            this.maxFace = this.middleFace = Face.Two;
        }

        /// <summary>
        /// Overcrosses the specified individual with the population/.
        /// </summary>
        /// <param name="individual">The individual.</param>
        /// <param name="population">The population.</param>
        /// <returns>List of new individual, generated by cross.</returns>
        private List<Individual> Overcross(Individual individual, List<Individual> population)
        {
            // Crosses the one individual with each member of the list and gathers every offspring,
            // without changing the list or the population.
            List<Individual> newIndividuals = new List<Individual>();

            foreach (Individual item in population)
            {
                List<Individual> newCrossIndividuals = individual.Cross(item);
                if (newCrossIndividuals.Count > 0)
                {
                    newIndividuals.AddRange(newCrossIndividuals);
                }
            }

            return newIndividuals;
        }

        /// <summary>
        /// Overcrosses the population.
        /// </summary>
        /// <returns></returns>
        private bool OvercrossPopulation()
        {
            bool performed = false;

            // The new population starts as a copy of the current one, and the count is captured so
            // that only members present at the start of the round are crossed.
            List<Individual> newPopulation = new List<Individual>(individuals);
            int count = individuals.Count;

            for (int i = 0; i < count; i++)
            {
                for (int j = 0; j < count; j++)
                {
                    // Crosses each unordered pair once, never an individual with itself, calling
                    // Cross on the later member with the earlier one as argument.
                    if (j > i)
                    {
                        List<Individual> newCrossIndividuals = individuals[j].Cross(individuals[i]);
                        if (newCrossIndividuals.Count != 0)
                        {
                            newPopulation.AddRange(newCrossIndividuals);
                        }
                    }
                }
            }

            // A changed count is the only signal that crossing produced something. Dead
            // individuals are pruned only in rounds that added offspring, and the pruned list
            // replaces the population.
            if (newPopulation.Count != individuals.Count)
            {
                performed = true;
                MakeDeath(newPopulation);

                individuals.Clear();
                individuals.AddRange(newPopulation);
            }

            return performed;
        }

        /// <summary>
        /// Mades the death.
        /// </summary>
        /// <param name="population">The population.</param>
        private void MakeDeath(List<Individual> population)
        {
            // Filters in place, keeping the order of the living individuals, so the caller's list
            // reference stays valid.
            if (population == null)
            {
                throw new ArgumentNullException("population");
            }

            List<Individual> live = new List<Individual>(population.Count);

            foreach (Individual item in population)
            {
                if (!item.IsDead)
                {
                    live.Add(item);
                }
            }

            population.Clear();
            population.AddRange(live);
        }

        /// <summary>
        /// Finalizes the population, creating composition individuals, like FullHouse, StreightFlush and like that
        /// </summary>
        private void FinalizePopulation()
        {
            // An empty cache means stale, so the work runs once per batch of additions. With an
            // empty population the cache stays empty and is rebuilt, cheaply, on every query.
            if (individualsFinalized.Count == 0)
            {
                // The finalized list starts as the whole population; the steps below only append
                // composites to it.
                individualsFinalized.AddRange(individuals);

    	        List<PairIndividual> pairs = new List<PairIndividual>();
                List<Individual> trips = new List<Individual>();
                List<Individual> straightDraws = new List<Individual>();
                List<Individual> wheelStraightDraws = new List<Individual>();
                List<Individual> insideDraws = new List<Individual>();
                List<Individual> flushDraws = new List<Individual>();

                // Sorts individuals into buckets by type. Completed straights and flushes are
                // bucketed with their draws, so both feed the straight-flush search.
                foreach (Individual item in individuals)
                {
                    switch (item.Type)
                    {
                        case IndividualTypes.Pair:
                            pairs.Add(item as PairIndividual);
    	                    break;
                        case IndividualTypes.Trip:
                            trips.Add(item);
                            break;
                        case IndividualTypes.StraightDraw:
                        case IndividualTypes.Straight:
                            straightDraws.Add(item);
                            break;
                        case IndividualTypes.WheelStraightDraw:
                        case IndividualTypes.WheelStraight:
                            wheelStraightDraws.Add(item);
                            break;
                        case IndividualTypes.FlushDraw:
                        case IndividualTypes.Flush:
                            flushDraws.Add(item);
                            break;
                        default:
                            break;
                    }
                }

                // merge straigth draws
                insideDraws.AddRange(straightDraws);
                // insideDraws gathers every straight-like draw, and inside draws found below are
                // appended, so the straight-flush scan covers all three kinds.
                insideDraws.AddRange(wheelStraightDraws);

                // full house
                if (trips.Count > 0)
                {
                    // in case if there is several trips, we create a single full-house with best results
                    if (trips.Count == 2)
                    {
                        TripIndividual tripOne = trips[0] as TripIndividual;
                        TripIndividual tripTwo = trips[1] as TripIndividual;

                        Individual fullHouse = null;
                        if (tripOne.Face > tripTwo.Face)
                        {
                            fullHouse = new FullHouseIndividual(tripOne, tripTwo);
                        }
                        else
                        {
                            fullHouse = new FullHouseIndividual(tripTwo, tripOne);
                        }
                        individualsFinalized.Add(fullHouse);
                    }
                    else if (pairs.Count > 0)
                    {
                        PairIndividual pair = pairs[0];

                        // we search the best pair
                        foreach (PairIndividual item in pairs)
                        {
                            if (pair.Face < item.Face)
                            {
                                pair = item;
                            }
                        }

                        // we search the best trip
                        TripIndividual trip = trips[0] as TripIndividual;
                        foreach (Individual item in trips)
                        {
                            TripIndividual tripItem = item as TripIndividual;
                            if (trip.Face < tripItem.Face)
                            {
                                trip = tripItem;
                            }
                        }

                        Individual fullHouse = new FullHouseIndividual(trip, pair);
                        individualsFinalized.Add(fullHouse);
                    }
                }

                // two pairs
                if (pairs.Count > 1)
                {
                    // The whole pair list is handed over, whatever the number of pairs beyond one.
                    Individual twoPairs = new TwoPairsIndividual(pairs);
                    individualsFinalized.Add(twoPairs);
                }

                // Inside draws:
                foreach (StraightDrawIndividual straightDraw in straightDraws)
                {
                    // A three-card straight draw is extended by a card lying two ranks beyond
                    // either end, which leaves a one-rank gap. With a draw of 5-6-7 and a 9 in
                    // hand, the last ToPPLFace value equals the 9's value minus two. A draw
                    // starting at Three is also paired with any Ace, reaching around to the low
                    // end.
                    if (straightDraw.Cards.Count == 3)
                    {
                        foreach (Card card in this.cardsFaceSorted)
                        {
                            if (straightDraw.Cards[0].Face == Face.Three && card.Face == Face.Ace)
                            {
                                CardIndividual card4Individual = new CardIndividual(card);

                                Individual insideStraightDraw = new InsideStraightDrawIndividual(straightDraw, card4Individual);
                                individualsFinalized.Add(insideStraightDraw);

                                // addind into common list
                                insideDraws.Add(insideStraightDraw);
                            }
                            else if (straightDraw.Cards[0].Face.ToPPLFace() == card.Face.ToPPLFace() + 2)
                            {
                                CardIndividual card4Individual = new CardIndividual(card);

                                Individual insideStraightDraw = new InsideStraightDrawIndividual(straightDraw, card4Individual);
                                individualsFinalized.Add(insideStraightDraw);

                                // adding into common list
                                insideDraws.Add(insideStraightDraw);
                            }
                            else if (straightDraw.Cards[straightDraw.Cards.Count - 1].Face.ToPPLFace() == card.Face.ToPPLFace() - 2)
                            {
                                CardIndividual card4Individual = new CardIndividual(card);

                                Individual insideStraightDraw = new InsideStraightDrawIndividual(straightDraw, card4Individual);
                                individualsFinalized.Add(insideStraightDraw);

                                // adding into common list
                                insideDraws.Add(insideStraightDraw);
                            }
                        }
                    }
                    else
                    {
                        // Longer draws are instead joined with another incomplete straight draw
                        // when exactly one rank separates them, whichever of the two lies lower.
                        foreach (StraightDrawIndividual other in straightDraws)
                        {
                            if (!other.IsComplete)
                            {
                                if (straightDraw.Cards[0].Face.ToPPLFace() == other.Cards[other.Cards.Count - 1].Face.ToPPLFace() + 2)
                                {
                                    Individual insideStraightDraw = new InsideStraightDrawIndividual(other, straightDraw);
                                    individualsFinalized.Add(insideStraightDraw);
                                    insideDraws.Add(insideStraightDraw);
                                }
                                else if (straightDraw.Cards[straightDraw.Cards.Count - 1].Face.ToPPLFace() == other.Cards[0].Face.ToPPLFace() - 2)
                                {
                                    Individual insideStraightDraw = new InsideStraightDrawIndividual(straightDraw, other);
                                    individualsFinalized.Add(insideStraightDraw);
                                    insideDraws.Add(insideStraightDraw);
                                }
                            }
                        }
                    }
                }

                foreach (WheelStraightDrawIndividual wheelStraightDraw in wheelStraightDraws)
                {
                    // Wheel draws only extend upward, because their low end is already the bottom
                    // of the ranks; longer ones join an incomplete straight draw that starts two
                    // ranks above their last card.
                    if (wheelStraightDraw.Cards.Count == 3)
                    {
                        foreach (Card card in this.cardsFaceSorted)
                        {
                            if (wheelStraightDraw.Cards[wheelStraightDraw.Cards.Count - 1].Face.ToPPLFace() == card.Face.ToPPLFace() - 2)
                            {
                                CardIndividual card4Individual = new CardIndividual(card);

                                Individual insideStraightDraw = new InsideStraightDrawIndividual(wheelStraightDraw, card4Individual);
                                individualsFinalized.Add(insideStraightDraw);

                                // addind into common list
                                insideDraws.Add(insideStraightDraw);
                            }
                        }
                    }
                    else
                    {
                        foreach (StraightDrawIndividual other in straightDraws)
                        {
                            if (!other.IsComplete &&
                                wheelStraightDraw.Cards[wheelStraightDraw.Cards.Count - 1].Face.ToPPLFace() == other.Cards[0].Face.ToPPLFace() - 2)
                            {
                                Individual insideStraightDraw = new InsideStraightDrawIndividual(wheelStraightDraw, other);
                                individualsFinalized.Add(insideStraightDraw);

                                // adding into common list
                                insideDraws.Add(insideStraightDraw);
                            }
                        }
                    }
                }

                // We looking for straight flushes
                foreach (Individual insideDraw in insideDraws)
                {
                    // Copies the cards of whichever draw kind this is; the order is the one each
                    // draw keeps.
                    List<Card> insideDrawCards = new List<Card>();
                    if (insideDraw is StraightDrawIndividual)
                    {
                        insideDrawCards.AddRange((insideDraw as StraightDrawIndividual).Cards);
                    }
                    else if (insideDraw is WheelStraightDrawIndividual)
                    {
                        insideDrawCards.AddRange((insideDraw as WheelStraightDrawIndividual).Cards);
                    }
                    else if (insideDraw is InsideStraightDrawIndividual)
                    {
                        insideDrawCards.AddRange((insideDraw as InsideStraightDrawIndividual).Cards);
                    }

                    List<Card> straightFlushCards = new List<Card>();

                    // Straight flush only can be with five cards (except A as one card)
                    if (3 < insideDrawCards.Count)
                    {
                        // The starting suit only has to match the last card. A mismatch there just
                        // flushes an empty run and starts a fresh one.
                        Suit suit = insideDrawCards[3].Suit;

                        // Walks backwards, splitting the cards into runs of one suit; every run of
                        // four or more becomes a straight flush. For 5♥ 6♥ 7♥ 8♥ 9♣, the club
                        // starts a run of one, then the hearts form a run of four that is emitted
                        // at j == 0.
                        for (int j = insideDrawCards.Count - 1; j >= 0 && j < insideDrawCards.Count; j--)
                        {
                            if (insideDrawCards[j].Suit == suit)
                            {
                                straightFlushCards.Insert(0, insideDrawCards[j]);
                            }
                            else
                            {
                                if (straightFlushCards.Count > 3)
                                {
                                    Individual straightFlush = new StraightFlushIndividual(straightFlushCards);
                                    individualsFinalized.Add(straightFlush);
                                }

                                // The card of another suit starts a new run.
                                suit = insideDrawCards[j].Suit;
                                straightFlushCards.Clear();
                                straightFlushCards.Add(insideDrawCards[j]);
                            }

                            // The last run has no following suit change to flush it, so it is
                            // checked once the first card is reached.
                            if (j == 0)
                            {
                                if (straightFlushCards.Count > 3)
                                {
                                    Individual straightFlush = new StraightFlushIndividual(straightFlushCards);
                                    individualsFinalized.Add(straightFlush);
                                }
                            }
                        }
                    }
                }

                foreach (FlushDrawIndividual flushDraw in flushDraws)
                {
                    // Inside one flush draw, runs of consecutive ToPPLFace values between
                    // neighbouring list entries are collected from the end. Only neighbours in
                    // list order are compared, so a run is found only where the list holds the
                    // cards in ascending order.
                    List<Card> straightFlushCards = new List<Card>();

                    if (3 < flushDraw.Cards.Count)
                    {
                        // There we have wheel case also
                        straightFlushCards.Add(flushDraw.Cards[flushDraw.Cards.Count - 1]);

                        // With ToPPLFace values 2, 3, 4, 5, 9, the 9 starts a run, the 5 breaks it
                        // and starts a new one, and 4, 3 and 2 extend it. At i == 0 the run holds
                        // four cards, so a straight flush is added.
                        for (int i = flushDraw.Cards.Count - 2; i >= 0 && i < flushDraw.Cards.Count; i--)
                        {
                            if (flushDraw.Cards[i].Face.ToPPLFace() == flushDraw.Cards[i + 1].Face.ToPPLFace() - 1)
                            {
                                straightFlushCards.Insert(0, flushDraw.Cards[i]);
                            }
                            else
                            {
                                if (straightFlushCards.Count > 3)
                                {
                                    Individual straightFlush = new StraightFlushIndividual(straightFlushCards);
                                    individualsFinalized.Add(straightFlush);
                                }

                                // The gap starts a new run at the current card.
                                straightFlushCards.Clear();
                                straightFlushCards.Add(flushDraw.Cards[i]);
                            }

                            if (i == 0)
                            {
                                if (straightFlushCards.Count > 3)
                                {
                                    Individual straightFlush = new StraightFlushIndividual(straightFlushCards);
                                    individualsFinalized.Add(straightFlush);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dumps this population content into console
        /// </summary>
        private void Dump()
        {
            // Debug helper that prints the working population, then the finalized list, each
            // individual followed by a blank line.
            Console.WriteLine("\n-----------------------------\n");
            foreach (Individual item in individuals)
            {
                item.Dump();
                Console.WriteLine("");
            }

            Console.WriteLine("\n--------Finalized----------------\n");
            foreach (Individual item in individualsFinalized)
            {
                item.Dump();
                Console.WriteLine("");
            }
        }

        /// <summary>
        /// Working population after crossing and pruning; composites are never stored here.
        /// </summary>
        private List<Individual> individuals = new List<Individual>();
        /// <summary>
        /// Cache of the population plus composites; empty means it must be rebuilt before reading.
        /// </summary>
        private List<Individual> individualsFinalized = new List<Individual>();
        /// <summary>
        /// Highest face added so far; it starts at Two and Reset returns it to Two.
        /// </summary>
        private Face maxFace = Face.Two;
        /// <summary>
        /// Second-highest face added, or equal to the highest when that face was added twice.
        /// </summary>
        private Face middleFace = Face.Two;
        /// <summary>
        /// Cards in order of addition.
        /// </summary>
        private List<Card> cards = new List<Card>();
        /// <summary>
        /// The same cards kept in ascending face order by the insertion in AddCard.
        /// </summary>
        private List<Card> cardsFaceSorted = new List<Card>();
    }
}
