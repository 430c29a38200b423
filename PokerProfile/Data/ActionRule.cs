using System;

namespace PokerProfile.Data
{
    /// <summary>
    /// The advice for one hand group: a recommended action for every position.
    /// </summary>
    public class ActionRule : ICloneable
    {
        private RecommendedActionsCollection recommendedActions = new RecommendedActionsCollection();

        public RecommendedActionsCollection RecommendedActions
        {
            get { return recommendedActions; }
            set { recommendedActions = value; }
        }

        object ICloneable.Clone()
        {
            return XmlCopy.Copy(this);
        }
    }

    /// <summary>
    /// Recommended actions by position; a new collection has one for each position from
    /// SmallBlind to Check.
    /// </summary>
    public class RecommendedActionsCollection : KeyedList<PositionTypes, RecommendedAction>
    {
        public RecommendedActionsCollection()
        {
            for (PositionTypes position = PositionTypes.SmallBlind; position <= PositionTypes.Check; position++)
            {
                this[position] = new RecommendedAction();
            }
        }
    }
}
