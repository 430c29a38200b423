/*
 * Base class for the genetic hand model, in which each individual has a type and a set of
 * chromosome switches. Subclasses override MakeCross, Fitness, IsDead and Dump; the base versions
 * throw NotImplementedException. Cross always lets the individual with the higher type value
 * perform the crossing, so each subclass only needs to handle partners of equal or lower type.
 */
using System;
using System.Collections.Generic;

namespace PokerAdviser.HandsAnalyze.GeneticHands
{
    public class Individual
    {
        #region Fields

        private IndividualChromosomes chromosomes = new IndividualChromosomes();
        private IndividualTypes type = IndividualTypes.Unknown;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// A private parameterless constructor, so every individual must be built with an explicit
        /// type.
        /// </summary>
        Individual() { }

        /// <summary>
        /// Turns on all five chromosome switches. Subclasses turn individual switches off once they
        /// have been used, and use them in IsDead.
        /// </summary>
        public Individual(IndividualTypes type)
        {
            this.type = type;

            chromosomes.Face = true;
            chromosomes.Suit = true;
            chromosomes.Straight = true;
            chromosomes.WheelStraight = true;
            chromosomes.StraightFlush = true;
        }

        #endregion Constructor

        #region Properties

        public IndividualTypes Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public IndividualChromosomes Chromosomes
        {
            get
            {
                return chromosomes;
            }
            set
            {
                chromosomes = value;
            }
        }

        #endregion Properties

        #region Public Mathods

        public virtual List<Individual> MakeCross(Individual crossIndividual)
        {
            throw new System.NotImplementedException();
        }

        public virtual int Fitness
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public virtual bool IsDead
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public virtual void Dump()
        {

            throw new System.NotImplementedException();

        }

        /// <summary>
        /// A null partner gives an empty list. Because the higher-typed individual's MakeCross is
        /// always the one called, a Card crossed with a Trip still reaches
        /// TripIndividual.MakeCross.
        /// </summary>
        public virtual List<Individual> Cross(Individual crossIndividual)
        {
            List<Individual> crossIndividuals = new List<Individual>();

            if (crossIndividual != null)
            {
                if (crossIndividual.Type > Type)
                {
                    crossIndividuals = crossIndividual.MakeCross(this);
                }
                else
                {
                    crossIndividuals = MakeCross(crossIndividual);
                }
            }

            return crossIndividuals;
        }

        #endregion Public Methods
    }
}
