/*
 * Stand-in for PokerStatistics.dll, with which DraveZa works out a hand's odds (StatisticsInfo). Part of
 * libdravezastubs.so (see dravezastubs.c). Cards are ids 1..52 as in Card (suit * 13 + face - 1; suits S C D H,
 * faces 2..14), 0 is no card. A hand is packed as in Combination: five faces of 4 bits from Card5 at bit 0 to Card1
 * at bit 16, five suits of 2 bits from Card5 at bit 20 to Card1 at bit 28, ordered as CARD_COMBINATION.OrderHand
 * orders them. Simulate deals the unknown cards at random; the combination counts deal every unseen card.
 */
#include <stdint.h>
#include <string.h>
#include <time.h>

typedef int32_t (*NotifyCallback)(int32_t handsCount, int32_t *pWin, int32_t *pTie, int32_t playersCount, void *param);

#pragma pack(push, 4)
typedef struct {
	int32_t combinationType, bestCombination, bestCombinationRank;
	double probability;
	int32_t opponentBestCombination, opponentBestCombinationRank, outs;
} COMBINATION_INFO;
#pragma pack(pop)

/* CombinationType: RoyalFlush 1 .. HighCard 10, a lower value a stronger hand. */
enum { ROYAL_FLUSH = 1, STRAIGHT_FLUSH, FOUR_OF_A_KIND, FULL_HOUSE, FLUSH, STRAIGHT, THREE_OF_A_KIND, TWO_PAIRS,
	ONE_PAIR, HIGH_CARD };

#define FACE(card) (((card) - 1) % 13 + 2)
#define SUIT(card) (((card) - 1) / 13)
#define MAX_PLAYERS 23

/* value: the five cards packed; rank: the type's strength (11 - type) at bit 20 over the five faces, so a better hand
 * has a higher rank. A Hand of zeros is no hand. */
typedef struct {
	int32_t value, rank;
} Hand;

typedef struct {
	const int32_t *cards;
	int count, used[7], taken, suit;
	Hand hand;
} Picker;

/* Puts a card of the face (of the picker's suit, if it has one) not yet in the hand into the hand's next place. */
static void Take(Picker *p, int face)
{
	int i;
	for (i = 0; i < p->count && p->taken < 5; i++)
		if (!p->used[i] && FACE(p->cards[i]) == face && (p->suit < 0 || SUIT(p->cards[i]) == p->suit)) {
			p->used[i] = 1;
			p->hand.value |= face << (16 - 4 * p->taken) | SUIT(p->cards[i]) << (28 - 2 * p->taken);
			p->hand.rank |= face << (16 - 4 * p->taken);
			p->taken++;
			return;
		}
}

/* Fills the hand's free places with the highest cards of faces not in it yet. */
static void Kickers(Picker *p, const int *counts)
{
	int face, i, inHand;
	for (face = 14; face >= 2 && p->taken < 5; face--) {
		for (i = 0, inHand = 0; i < p->taken; i++)
			inHand |= (p->hand.rank >> (16 - 4 * i) & 15) == face;
		if (counts[face] && !inHand)
			Take(p, face);
	}
}

/* The highest face with at least `least` cards other than the two faces given, 0 if none. */
static int Highest(const int *counts, int least, int not1, int not2)
{
	int face;
	for (face = 14; face >= 2; face--)
		if (counts[face] >= least && face != not1 && face != not2)
			return face;
	return 0;
}

/* The top face of a five-card straight among the faces (a bit each), 5 for ace to five, 0 if none. */
static int StraightHigh(int faces)
{
	int high;
	faces |= (faces >> 14 & 1) << 1;
	for (high = 14; high >= 5; high--)
		if ((faces >> (high - 4) & 31) == 31)
			return high;
	return 0;
}

/* The best five of up to seven cards. */
static Hand Best(const int32_t *cards, int count)
{
	int counts[15] = { 0 }, suitCounts[4] = { 0 }, suitFaces[4] = { 0 }, suitCardCounts[15] = { 0 };
	int faces = 0, flush = -1, high, type, trips, pair, face, i;
	Picker p;
	memset(&p, 0, sizeof(p));
	p.cards = cards;
	p.count = count;
	p.suit = -1;
	for (i = 0; i < count; i++) {
		counts[FACE(cards[i])]++;
		suitCounts[SUIT(cards[i])]++;
		suitFaces[SUIT(cards[i])] |= 1 << FACE(cards[i]);
		faces |= 1 << FACE(cards[i]);
	}
	for (i = 0; i < 4; i++)
		if (suitCounts[i] >= 5)
			flush = i;
	trips = Highest(counts, 3, 0, 0);
	pair = Highest(counts, 2, trips, 0);
	if (flush >= 0 && (high = StraightHigh(suitFaces[flush])) != 0) {
		type = high == 14 ? ROYAL_FLUSH : STRAIGHT_FLUSH;
		p.suit = flush;
		for (i = 0; i < 5; i++)
			Take(&p, i == 4 && high == 5 ? 14 : high - i);
	} else if ((face = Highest(counts, 4, 0, 0)) != 0) {
		type = FOUR_OF_A_KIND;
		for (i = 0; i < 4; i++)
			Take(&p, face);
		Kickers(&p, counts);
	} else if (trips && pair) {
		type = FULL_HOUSE;
		for (i = 0; i < 5; i++)
			Take(&p, i < 3 ? trips : pair);
	} else if (flush >= 0) {
		type = FLUSH;
		p.suit = flush;
		for (i = 0; i < count; i++)
			if (SUIT(cards[i]) == flush)
				suitCardCounts[FACE(cards[i])]++;
		Kickers(&p, suitCardCounts);
	} else if ((high = StraightHigh(faces)) != 0) {
		type = STRAIGHT;
		for (i = 0; i < 5; i++)
			Take(&p, i == 4 && high == 5 ? 14 : high - i);
	} else {
		face = Highest(counts, 2, pair, 0);
		type = trips ? THREE_OF_A_KIND : pair && face ? TWO_PAIRS : pair ? ONE_PAIR : HIGH_CARD;
		for (i = 0; i < 3 && trips; i++)
			Take(&p, trips);
		for (i = 0; i < 2 && pair; i++)
			Take(&p, pair);
		for (i = 0; i < 2 && type == TWO_PAIRS; i++)
			Take(&p, face);
		Kickers(&p, counts);
	}
	p.hand.rank |= (11 - type) << 20;
	return p.hand;
}

static int TypeOf(Hand hand)
{
	return hand.rank ? 11 - (hand.rank >> 20) : 0;
}

static void Keep(Hand *best, Hand hand)
{
	if (hand.rank > best->rank)
		*best = hand;
}

/* The ids 1..52 not among the cards. */
static int Unseen(const int32_t *cards, int count, int32_t *unseen)
{
	int card, i, n = 0, seen;
	for (card = 1; card <= 52; card++) {
		for (i = 0, seen = 0; i < count; i++)
			seen |= cards[i] == card;
		if (!seen)
			unseen[n++] = card;
	}
	return n;
}

/* The best hand an opponent could hold: the board (cards after the player's two) and two unseen cards. */
static Hand OpponentsBest(const int32_t *cards, int count)
{
	int32_t unseen[52], hand[7];
	int n = Unseen(cards, count, unseen), i, j;
	Hand best = { 0, 0 };
	memcpy(hand, cards + 2, (count - 2) * sizeof(int32_t));
	for (i = 0; i < n; i++)
		for (j = i + 1; j < n; j++) {
			hand[count - 2] = unseen[i];
			hand[count - 1] = unseen[j];
			Keep(&best, Best(hand, count));
		}
	return best;
}

/* Deals every set of `more` (1 or 2) unseen cards to the board after the player's cards (two, then the board): the
 * player's and the opponents' best hands over them all, and for each type RoyalFlush..OnePair one entry of info:
 * percent of the deals with which the player's hand is that type or better; if the current hand is worse, the outs,
 * the deals (cards, or pairs of cards) that make it that type; the player's best hand of that type, and the best an
 * opponent could hold on the boards that give it. */
static void Deal(const int32_t *known, int count, int more, Hand *best, Hand *opponentsBest, COMBINATION_INFO *info)
{
	int32_t unseen[52], cards[7];
	int n = Unseen(known, count, unseen), current = TypeOf(Best(known, count)), exact[11] = { 0 }, deals = 0;
	int reached = 0, type, i, j;
	Hand bestOf[11], opponentsBestOf[11], hand, opponents;
	memset(bestOf, 0, sizeof(bestOf));
	memset(opponentsBestOf, 0, sizeof(opponentsBestOf));
	*best = *opponentsBest = bestOf[0];
	memcpy(cards, known, count * sizeof(int32_t));
	for (i = 0; i < n; i++)
		for (j = more == 2 ? i + 1 : i; j < (more == 2 ? n : i + 1); j++) {
			cards[count] = unseen[i];
			cards[count + more - 1] = unseen[j];
			hand = Best(cards, count + more);
			opponents = OpponentsBest(cards, count + more);
			type = TypeOf(hand);
			exact[type]++;
			deals++;
			Keep(&bestOf[type], hand);
			Keep(&opponentsBestOf[type], opponents);
			Keep(best, hand);
			Keep(opponentsBest, opponents);
		}
	for (type = ROYAL_FLUSH; type <= ONE_PAIR; type++, info++) {
		reached += exact[type];
		info->combinationType = type;
		info->bestCombination = bestOf[type].value;
		info->bestCombinationRank = bestOf[type].rank;
		info->probability = 100.0 * reached / deals;
		info->opponentBestCombination = opponentsBestOf[type].value;
		info->opponentBestCombinationRank = opponentsBestOf[type].rank;
		info->outs = current > type ? exact[type] : 0;
	}
}

/* Writes the hand's value and rank. */
static void Put(Hand hand, int32_t *value, int32_t *rank)
{
	*value = hand.value;
	*rank = hand.rank;
}

/* pTotalHands is the number of the opponents' two-card hands counted for pOpponentsBestHand. */
void CalculateFlopCombinationProbabilities(int32_t hand1, int32_t hand2, int32_t flop1, int32_t flop2, int32_t flop3,
	int32_t *pCurrentHand, int32_t *pCurrentHandRank, int32_t *pTurnBestHand, int32_t *pTurnBestHandRank,
	int32_t *pRiverBestHand, int32_t *pRiverBestHandRank, int32_t *pOpponentsBestHand, int32_t *pOpponentsBestHandRank,
	int32_t *pTurnOpponentsBestHand, int32_t *pTurnOpponentsBestHandRank, int32_t *pRiverOpponentsBestHand,
	int32_t *pRiverOpponentsBestHandRank, int32_t *pTotalHands, COMBINATION_INFO *pTurnCombinationsInfo,
	COMBINATION_INFO *pRiverCombinationsInfo)
{
	int32_t known[] = { hand1, hand2, flop1, flop2, flop3 };
	Hand best, opponentsBest;
	Put(Best(known, 5), pCurrentHand, pCurrentHandRank);
	Put(OpponentsBest(known, 5), pOpponentsBestHand, pOpponentsBestHandRank);
	Deal(known, 5, 1, &best, &opponentsBest, pTurnCombinationsInfo);
	Put(best, pTurnBestHand, pTurnBestHandRank);
	Put(opponentsBest, pTurnOpponentsBestHand, pTurnOpponentsBestHandRank);
	Deal(known, 5, 2, &best, &opponentsBest, pRiverCombinationsInfo);
	Put(best, pRiverBestHand, pRiverBestHandRank);
	Put(opponentsBest, pRiverOpponentsBestHand, pRiverOpponentsBestHandRank);
	*pTotalHands = 47 * 46 / 2;
}

void CalculateTurnCombinationProbabilities(int32_t hand1, int32_t hand2, int32_t flop1, int32_t flop2, int32_t flop3,
	int32_t turn, int32_t *pCurrentHand, int32_t *pCurrentHandRank, int32_t *pRiverBestHand, int32_t *pRiverBestHandRank,
	int32_t *pOpponentsBestHand, int32_t *pOpponentsBestHandRank, int32_t *pRiverOpponentsBestHand,
	int32_t *pRiverOpponentsBestHandRank, int32_t *pTotalHands, COMBINATION_INFO *pRiverCombinationsInfo)
{
	int32_t known[] = { hand1, hand2, flop1, flop2, flop3, turn };
	Hand best, opponentsBest;
	Put(Best(known, 6), pCurrentHand, pCurrentHandRank);
	Put(OpponentsBest(known, 6), pOpponentsBestHand, pOpponentsBestHandRank);
	Deal(known, 6, 1, &best, &opponentsBest, pRiverCombinationsInfo);
	Put(best, pRiverBestHand, pRiverBestHandRank);
	Put(opponentsBest, pRiverOpponentsBestHand, pRiverOpponentsBestHandRank);
	*pTotalHands = 46 * 45 / 2;
}

void CalculateRiverCombinationProbabilities(int32_t hand1, int32_t hand2, int32_t flop1, int32_t flop2, int32_t flop3,
	int32_t turn, int32_t river, int32_t *pCurrentHand, int32_t *pCurrentHandRank, int32_t *pOpponentsBestHand,
	int32_t *pOpponentsBestHandRank, int32_t *pTotalHands)
{
	int32_t known[] = { hand1, hand2, flop1, flop2, flop3, turn, river };
	Put(Best(known, 7), pCurrentHand, pCurrentHandRank);
	Put(OpponentsBest(known, 7), pOpponentsBestHand, pOpponentsBestHandRank);
	*pTotalHands = 45 * 44 / 2;
}

/* xorshift64*: the next number below n. */
static int Random(uint64_t *state, int n)
{
	*state ^= *state >> 12;
	*state ^= *state << 25;
	*state ^= *state >> 27;
	return (int)((*state * 0x2545F4914F6CDD1DULL >> 32) % (uint64_t)n);
}

/* Plays handsCount showdowns: the known players' cards (two each, 0 for one to deal), the table's cards and the rest
 * of the five dealt at random, and as many random players more as make playersInPot players (one when playersInPot is
 * below two). pWin and pTie get, for each known player, the hands won alone and the hands shared at the best.
 * handsCount counts down the hands left to play; the callback, every notifyHandsCount hands, gets the hands played and
 * may stop the play by returning 0. */
void Simulate(const int32_t *pPlayersCards, int32_t playersCardsCount, const int32_t *pTableCards, int32_t tableCardsCount,
	int32_t playersInPot, int32_t *handsCount, int32_t notifyHandsCount, NotifyCallback notifyCallback, void *pParam,
	int32_t *pWinStatistics, int32_t *pTieStatistics)
{
	int32_t known[5 + 2 * MAX_PLAYERS] = { 0 }, deck[52], cards[5 + 2 * MAX_PLAYERS], seven[7];
	int knownPlayers = playersCardsCount / 2, players, deckCount, played, i, left, winners, top;
	int32_t ranks[MAX_PLAYERS];
	struct timespec now;
	uint64_t state;
	clock_gettime(CLOCK_REALTIME, &now);
	state = ((uint64_t)now.tv_sec * 1000000000 + now.tv_nsec) * 0x9E3779B97F4A7C15ULL | 1;
	if (knownPlayers > MAX_PLAYERS)
		knownPlayers = MAX_PLAYERS;
	players = playersInPot < 2 ? knownPlayers + 1 : playersInPot < knownPlayers ? knownPlayers : playersInPot;
	if (players > MAX_PLAYERS)
		players = MAX_PLAYERS;
	/* known: the board's five cards, then two cards a player. */
	memcpy(known, pTableCards, (tableCardsCount < 5 ? tableCardsCount : 5) * sizeof(int32_t));
	memcpy(known + 5, pPlayersCards, 2 * knownPlayers * sizeof(int32_t));
	deckCount = Unseen(known, 5 + 2 * players, deck);
	memset(pWinStatistics, 0, knownPlayers * sizeof(int32_t));
	memset(pTieStatistics, 0, knownPlayers * sizeof(int32_t));
	for (played = 0; *handsCount > 0; ) {
		/* Deals each missing card from the deck's front, swapping a random card of the rest there. */
		for (i = 0, left = 0; i < 5 + 2 * players; i++) {
			int32_t swap;
			int pick;
			if ((cards[i] = known[i]) != 0)
				continue;
			pick = left + Random(&state, deckCount - left);
			swap = deck[left], deck[left] = deck[pick], deck[pick] = swap;
			cards[i] = deck[left++];
		}
		for (i = 0, top = 0, winners = 0; i < players; i++) {
			memcpy(seven, cards, 5 * sizeof(int32_t));
			seven[5] = cards[5 + 2 * i];
			seven[6] = cards[6 + 2 * i];
			ranks[i] = Best(seven, 7).rank;
			if (ranks[i] > top)
				top = ranks[i], winners = 0;
			winners += ranks[i] == top;
		}
		for (i = 0; i < knownPlayers; i++)
			if (ranks[i] == top)
				(winners == 1 ? pWinStatistics : pTieStatistics)[i]++;
		played++;
		(*handsCount)--;
		if (notifyCallback && notifyHandsCount > 0 && played % notifyHandsCount == 0 &&
			!notifyCallback(played, pWinStatistics, pTieStatistics, knownPlayers, pParam))
			break;
	}
}
