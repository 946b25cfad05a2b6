/*
 * Plays, undoes and evaluates single card moves of a three-seat trick game, all on shared static
 * state. MakeMove takes a card out of a seat's hand and appends it to PlayedCards. On every third
 * move it also works out the trick winner, credits the trick and stores that winner as the next
 * leader in cheyhod. ReturnMove reverses the latest move and, for a closing move, restores cheyhod
 * from chh, so moves must be undone in the reverse of the order they were made. otsek reads the
 * same state after the first or second card of a trick and returns a flag built from the table
 * cards and the end cards of the hands still to play. When vis is set, MakeMove and ReturnMove
 * also move card graphics and update the seat indicator.
 */
using GraphABC;
using ABCObjects;
using System;

namespace pref6.CardGame
{
    public partial class Program
    {
        /// <summary>
        /// n_hd is the 1-based number of this move, mas is the 1-based suit, and nKarty is the
        /// 1-based position of the card in that suit's row of the moving seat's hand. The seat is
        /// not passed in: it follows from cheyhod, the leader of the current trick, and from this
        /// move's place in the trick. The code assumes PlayedCards holds the n_hd - 1 earlier
        /// moves, because earlier cards of the trick are read at fixed offsets below n_hd.
        /// </summary>
        public static void MakeMove(sbyte n_hd, sbyte mas, sbyte nKarty, bool vis)
        {
            // n_rasklad is the seat making this move (1, 2, 3, labelled S, W, E by the indicator
            // below). n_south, n_west and n_east stay 0 except for the seat that wins a completed
            // trick, which gets its new trick count.
            sbyte n_rasklad = default(sbyte);
            sbyte tm = default(sbyte);
            sbyte n_south = default(sbyte);
            sbyte n_west = default(sbyte);
            sbyte n_east = default(sbyte);
            // Move 1 of a trick is made by the leader, move 2 by the next seat and move 3 by the
            // seat before the leader, with seats wrapping from 3 to 1. Example: with cheyhod = 3,
            // n_hd = 8 (8 % 3 = 2) gives seat 1, and n_hd = 9 gives seat 2.
            switch (n_hd % 3)
            {
                case 1:
                    n_rasklad = (sbyte)cheyhod;
                    break;
                case 2:
                    if ((cheyhod == 3))
                    {
                        n_rasklad = 1;
                    }
                    else
                    {
                        n_rasklad = (sbyte)(cheyhod + 1);
                    }

                    break;
                case 0:
                    if ((cheyhod == 1))
                    {
                        n_rasklad = 3;
                    }
                    else
                    {
                        n_rasklad = (sbyte)(cheyhod - 1);
                    }

                    break;
            }

            // Grows PlayedCards by one slot for this move; X will hold the card's rank value and Y
            // its suit.
            System.Array.Resize<System.Drawing.Point>(ref PlayedCards, n_hd);
            // tm is the 0-based position, within the trick, of the card currently winning it,
            // counting this move; it is only acted on once the trick is complete.
            switch (n_hd % 3)
            {
                case 1:
                    tm = 0;
                    break;
                case 2:
                    // The second card wins if it follows the led suit with a higher rank, or if it
                    // is a trump played against a non-trump lead. With TrumpSuit 0 the trump tests
                    // never hold, since suits start at 1.
                    if ((((mas == PlayedCards[n_hd - 2].Y) 
                                && (Rasklad[n_rasklad].NullBasedArray[mas - 1][nKarty - 1] > PlayedCards[n_hd - 2].X)) 
                                || ((PlayedCards[n_hd - 2].Y != TrumpSuit) && (mas == TrumpSuit))))
                    {
                        tm = 1;
                    }
                    else
                    {
                        tm = 0;
                    }

                    break;
                case 0:
                    // The third card wins in two ways. It can follow the led suit above the lead
                    // while also beating the second card (same suit and lower, or an off-suit
                    // non-trump). Or it can trump a non-trump lead when the second card is not a
                    // trump or ranks below it.
                    if ((((mas == PlayedCards[n_hd - 3].Y) 
                                && (Rasklad[n_rasklad].NullBasedArray[mas - 1][nKarty - 1] > PlayedCards[n_hd - 3].X) 
                                && (((mas == PlayedCards[n_hd - 2].Y) 
                                && (Rasklad[n_rasklad].NullBasedArray[mas - 1][nKarty - 1] > PlayedCards[n_hd - 2].X)) 
                                || ((PlayedCards[n_hd - 2].Y != TrumpSuit) && (mas != PlayedCards[n_hd - 2].Y)))) 
                    || ((mas != PlayedCards[n_hd - 3].Y) 
                                && (mas == TrumpSuit) 
                                && ((PlayedCards[n_hd - 2].Y != TrumpSuit) 
                                || (Rasklad[n_rasklad].NullBasedArray[mas - 1][nKarty - 1] > PlayedCards[n_hd - 2].X)))))
                    {
                        tm = 2;
                    }
                    else
                    {
                        // Otherwise the winner is one of the first two cards, decided by the same
                        // rule as for the second move.
                        if ((((PlayedCards[n_hd - 2].Y == PlayedCards[n_hd - 3].Y) 
                                && (PlayedCards[n_hd - 2].X > PlayedCards[n_hd - 3].X)) 
                                || ((PlayedCards[n_hd - 3].Y != TrumpSuit) && (PlayedCards[n_hd - 2].Y == TrumpSuit))))
                        {
                            tm = 1;
                        }
                        else
                        {
                            tm = 0;
                        }
                    }

                    break;
            }

            // The card is recorded before it is removed, because its rank is read from the hand
            // row.
            PlayedCards[n_hd - 1].X = Rasklad[n_rasklad].NullBasedArray[mas - 1][nKarty - 1];
            PlayedCards[n_hd - 1].Y = mas;
            // numberofkarta counts the cards left in each seat's hand, indexed by seat - 1.
            numberofkarta.NullBasedArray[n_rasklad - 1] = (sbyte)(numberofkarta.NullBasedArray[n_rasklad - 1] - 1);

            int k;
            // Shifts the rest of the suit row left over the played card, keeping order. Example:
            // row {14, 11, 9} with nKarty = 2 runs k from 1 to 1 and gives {14, 9, 9}; the resize
            // below then drops the last slot, leaving {14, 9}.
            for (k = (nKarty - 1); (k <= (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[mas - 1]) - 2)); k = (k + 1))
            {
                Rasklad[n_rasklad].NullBasedArray[mas - 1][k] = Rasklad[n_rasklad].NullBasedArray[mas - 1][(k + 1)];
            }

            System.Array.Resize<sbyte>(ref Rasklad[n_rasklad].NullBasedArray[mas - 1], (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[mas - 1]) - 1));
            // vk remembers which seat made each move, so that ReturnMove can give the card back
            // that seat number in KartaCoords.
            vk.NullBasedArray[n_hd - 1] = n_rasklad;
            if (vis)
            {
                // Table spot for the played card: seat 1 below the centre, seats 2 and 3 left and
                // right of the centre and higher up. ReturnMove uses the same three positions.
                switch (n_rasklad)
                {
                    case 1:
                        PosX = Width / 2 - 25;
                        PosY = 300;
                        break;
                    case 2:
                        PosX = Width / 2 - 45;
                        PosY = 250;
                        break;
                    case 3:
                        PosX = Width / 2 - 5;
                        PosY = 250;
                        break;
                }

                // Card graphics are indexed by rank value, then by suit - 1. The card is given its
                // face colour, raised above the others and moved onto the table.
                Karta[PlayedCards[n_hd - 1].X].NullBasedArray[PlayedCards[n_hd - 1].Y - 1].Color = GraphABC.GraphABC.RGB(245, 240, 240);
                Karta[PlayedCards[n_hd - 1].X].NullBasedArray[PlayedCards[n_hd - 1].Y - 1].ToFront();
                Karta[PlayedCards[n_hd - 1].X].NullBasedArray[PlayedCards[n_hd - 1].Y - 1].MoveTo(PosX, PosY);
                VisualRasklad(n_rasklad);
                ABCObjects.ABCObjects.RedrawObjects();
                PABCSystem.PABCSystem.Sleep(150);
            }

            // A trick is complete on every third move; only then do the winner, the trick counters
            // and the leader change.
            if (((n_hd % 3) == 0))
            {
                switch (tm)
                {
                    case 1:
                        // tm = 1 passes the lead one seat on: cheyhod 3 becomes 3 % 3 + 1 = 1.
                        cheyhod = ((cheyhod % 3) + 1);
                        break;
                    case 2:
                        // tm = 2 passes it two seats on: cheyhod 3 gives 1, then 1 % 3 + 1 = 2.
                        // With tm = 0 the leader won and keeps the lead.
                        cheyhod = (((cheyhod % 3) + 1) % 3 + 1);
                        break;
                }

                // chh[t] stores the leader after t completed tricks; ReturnMove reads entry n_hd /
                // 3 - 1 to restore the leader of the trick it reopens.
                chh.NullBasedArray[n_hd / 3] = (sbyte)(cheyhod);
                // Credits the trick by role: the declarer's seat counts for DeclarerTricks, the
                // seat after it for Defender1Tricks and the seat after that for Defender2Tricks.
                // Example: Declarer = 2 with winner seat 3 adds to Defender1Tricks. The new count
                // also sets how far along the winner's pile the cards go.
                switch (Declarer)
                {
                    case 1:
                        switch (cheyhod)
                        {
                            case 1:
                                DeclarerTricks = (DeclarerTricks + 1);
                                n_south = (sbyte)(DeclarerTricks);
                                break;
                            case 2:
                                Defender1Tricks = (Defender1Tricks + 1);
                                n_west = (sbyte)(Defender1Tricks);
                                break;
                            case 3:
                                Defender2Tricks = (Defender2Tricks + 1);
                                n_east = (sbyte)(Defender2Tricks);
                                break;
                        }

                        break;
                    case 2:
                        switch (cheyhod)
                        {
                            case 1:
                                Defender2Tricks = (Defender2Tricks + 1);
                                n_south = (sbyte)(Defender2Tricks);
                                break;
                            case 2:
                                DeclarerTricks = (DeclarerTricks + 1);
                                n_west = (sbyte)(DeclarerTricks);
                                break;
                            case 3:
                                Defender1Tricks = (Defender1Tricks + 1);
                                n_east = (sbyte)(Defender1Tricks);
                                break;
                        }

                        break;
                    case 3:
                        switch (cheyhod)
                        {
                            case 1:
                                Defender1Tricks = (Defender1Tricks + 1);
                                n_south = (sbyte)(Defender1Tricks);
                                break;
                            case 2:
                                Defender2Tricks = (Defender2Tricks + 1);
                                n_west = (sbyte)(Defender2Tricks);
                                break;
                            case 3:
                                DeclarerTricks = (DeclarerTricks + 1);
                                n_east = (sbyte)(DeclarerTricks);
                                break;
                        }

                        break;
                }

                // After a longer pause, the three trick cards (moves n_hd - 3 to n_hd - 1) are
                // turned face down and stacked on the winning seat's pile.
                if (vis)
                {
                    PABCSystem.PABCSystem.Sleep(300);
                    int j;
                    for (j = 1; (j <= 3); j = (j + 1))
                    {
                        Karta[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1].Color = System.Drawing.Color.LightGray;
                        Karta[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1].BorderColor = System.Drawing.Color.Black;
                        Karta[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1].TextVisible = false;
                        switch (cheyhod)
                        {
                            case 1:
                                // Each pile grows 20 pixels per trick won. Example: seat 1 taking
                                // its 3rd trick places the cards at x = Width / 2 - 260 + 60.
                                Karta[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1].MoveTo(Width / 2 - 260 + 20 * n_south, Height - 180);
                                // KartaCoords marks where each card lies: 4, 5 and 6 are the piles
                                // of seats 1, 2 and 3. ReturnMove resets a card to the seat
                                // number, 1 to 3, that played it.
                                KartaCoords[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1] = 4;
                                break;
                            case 2:
                                // The pile rows for seats 2 and 3 use y = Height - 655, capped at
                                // 95.
                                Karta[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1].MoveTo(20 * n_west - 10, PABCSystem.PABCSystem.Min(Height - 655, 95));
                                KartaCoords[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1] = 5;
                                break;
                            case 3:
                                Karta[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1].MoveTo(Width - 41 - 20 * n_east, PABCSystem.PABCSystem.Min(Height - 655, 95));
                                KartaCoords[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1] = 6;
                                break;
                        }
                    }
                }

                // transpRasklad runs after each of the first eight tricks (moves up to 24), not
                // after tricks 9 and 10.
                if ((n_hd <= 24))
                {
                    transpRasklad(vis);
                }
            }

            if (vis)
            {
                // After move 30 (ten tricks of three cards) there is no next player to show.
                if ((n_hd < 30))
                {
                    // Finds the seat for move n_hd + 1 by the same rule as at the top. At a trick
                    // end cheyhod already holds the winner, so the winner is shown as leading the
                    // next move.
                    switch (((n_hd + 1) % 3))
                    {
                        case 1:
                            n_rasklad = (sbyte)(cheyhod);
                            break;
                        case 2:
                            if ((cheyhod == 3))
                            {
                                n_rasklad = 1;
                            }
                            else
                            {
                                n_rasklad = (sbyte)(cheyhod + 1);
                            }

                            break;
                        case 0:
                            if ((cheyhod == 1))
                            {
                                n_rasklad = 3;
                            }
                            else
                            {
                                n_rasklad = (sbyte)(cheyhod - 1);
                            }

                            break;
                    }

                    // The indicator text names the seat to move; its label turns blue and the
                    // other two turn brown.
                    switch (n_rasklad)
                    {
                        case 1:
                            hoditSWE.Text = "S";
                            txtS.Color = System.Drawing.Color.Blue;
                            txtW.Color = System.Drawing.Color.Brown;
                            txtE.Color = System.Drawing.Color.Brown;
                            break;
                        case 2:
                            hoditSWE.Text = "W";
                            txtW.Color = System.Drawing.Color.Blue;
                            txtS.Color = System.Drawing.Color.Brown;
                            txtE.Color = System.Drawing.Color.Brown;
                            break;
                        case 3:
                            hoditSWE.Text = "E";
                            txtE.Color = System.Drawing.Color.Blue;
                            txtW.Color = System.Drawing.Color.Brown;
                            txtS.Color = System.Drawing.Color.Brown;
                            break;
                    }
                }

                ABCObjects.ABCObjects.RedrawObjects();
            }
        }

        /// <summary>
        /// Undoes move n_hd, which must be the latest move made by MakeMove. PlayedCards is cut
        /// back by one slot, and cheyhod is restored only when the move closed a trick. Here tm is
        /// only a flag that picks a 300 ms or 100 ms pause; it is unrelated to the winner index in
        /// MakeMove.
        /// </summary>
        public static void ReturnMove(sbyte n_hd, bool vis, bool tm)
        {
            sbyte n_rasklad = default(sbyte);
            sbyte cheyhod_temp = default(sbyte);
            // The seat that made the move is found from its place in the trick, as in MakeMove;
            // for a closing move the leader has to be restored first.
            switch ((n_hd % 3))
            {
                case 0:
                    // While cheyhod still holds the trick's winner, the trick credited by MakeMove
                    // is taken back from the same role counter, using the same seat-to-role
                    // mapping.
                    switch (Declarer)
                    {
                        case 1:
                            switch (cheyhod)
                            {
                                case 1:
                                    DeclarerTricks = (DeclarerTricks - 1);
                                    break;
                                case 2:
                                    Defender1Tricks = (Defender1Tricks - 1);
                                    break;
                                case 3:
                                    Defender2Tricks = (Defender2Tricks - 1);
                                    break;
                            }

                            break;
                        case 2:
                            switch (cheyhod)
                            {
                                case 1:
                                    Defender2Tricks = (Defender2Tricks - 1);
                                    break;
                                case 2:
                                    DeclarerTricks = (DeclarerTricks - 1);
                                    break;
                                case 3:
                                    Defender1Tricks = (Defender1Tricks - 1);
                                    break;
                            }

                            break;
                        case 3:
                            switch (cheyhod)
                            {
                                case 1:
                                    Defender1Tricks = (Defender1Tricks - 1);
                                    break;
                                case 2:
                                    Defender2Tricks = (Defender2Tricks - 1);
                                    break;
                                case 3:
                                    DeclarerTricks = (DeclarerTricks - 1);
                                    break;
                            }

                            break;
                    }

                    // Restores the leader of the reopened trick from the entry MakeMove wrote one
                    // trick earlier.
                    cheyhod = chh.NullBasedArray[n_hd / 3 - 1];
                    // The closing move was made by the seat before the leader: cheyhod 1 gives (2
                    // % 3) + 1 = 3, and cheyhod 2 gives 1.
                    n_rasklad = (sbyte)(((cheyhod + 1) 
                                % 3 + 1));
                    if (vis)
                    {
                        int j;
                        // The three trick cards are turned face up again, and KartaCoords gets
                        // back the seat that played each one, taken from vk.
                        for (j = 1; (j <= 3); j = (j + 1))
                        {
                            Karta[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1].Color = GraphABC.GraphABC.RGB(245, 240, 240);
                            Karta[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1].BorderColor = System.Drawing.Color.Brown;
                            Karta[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1].TextVisible = true;
                            KartaCoords[PlayedCards[n_hd - j].X].NullBasedArray[PlayedCards[n_hd - j].Y - 1] = vk.NullBasedArray[n_hd - j];
                        }

                        // Lays the trick out again: the led card at the leader's spot, then the
                        // second and third cards at the spots of the next two seats in turn.
                        switch (cheyhod)
                        {
                            case 1:
                                PosX = Width / 2 - 25;
                                PosY = 300;
                                break;
                            case 2:
                                PosX = Width / 2 - 45;
                                PosY = 250;
                                break;
                            case 3:
                                PosX = Width / 2 - 5;
                                PosY = 250;
                                break;
                        }

                        Karta[PlayedCards[n_hd - 3].X].NullBasedArray[PlayedCards[n_hd - 3].Y - 1].MoveTo(PosX, PosY);
                        switch (cheyhod % 3 + 1)
                        {
                            case 1:
                                PosX = Width / 2 - 25;
                                PosY = 300;
                                break;
                            case 2:
                                PosX = Width / 2 - 45;
                                PosY = 250;
                                break;
                            case 3:
                                PosX = Width / 2 - 5;
                                PosY = 250;
                                break;
                        }

                        Karta[PlayedCards[n_hd - 2].X].NullBasedArray[PlayedCards[n_hd - 2].Y - 1].MoveTo(PosX, PosY);
                        switch ((cheyhod + 1) % 3 + 1)
                        {
                            case 1:
                                PosX = Width / 2 - 25;
                                PosY = 300;
                                break;
                            case 2:
                                PosX = Width / 2 - 45;
                                PosY = 250;
                                break;
                            case 3:
                                PosX = Width / 2 - 5;
                                PosY = 250;
                                break;
                        }

                        Karta[PlayedCards[n_hd - 1].X].NullBasedArray[PlayedCards[n_hd - 1].Y - 1].MoveTo(PosX, PosY);
                        // Up to the ninth trick (n_hd at most 27), SuitOrder is reloaded from the
                        // four entries OrderHistory keeps for trick index n_hd / 3 - 1.
                        if ((n_hd <= 27))
                        {
                            int k;
                            for (k = 1; (k <= 4); k = (k + 1))
                            {
                                SuitOrder[k - 1] = OrderHistory.NullBasedArray[n_hd / 3 - 1].NullBasedArray[k - 1];
                            }
                        }

                        ABCObjects.ABCObjects.RedrawObjects();
                        if (tm)
                        {
                            PABCSystem.PABCSystem.Sleep(300);
                        }
                        else
                        {
                            PABCSystem.PABCSystem.Sleep(100);
                        }
                    }

                    break;
                case 2:
                    // The second move of a trick belongs to the seat after the leader; the first
                    // move belongs to the leader.
                    n_rasklad = (sbyte)(cheyhod % 3 + 1);
                    break;
                case 1:
                    n_rasklad = (sbyte)(cheyhod);
                    break;
            }

            // The seat gets its card back, so its card count goes up by one.
            numberofkarta.NullBasedArray[n_rasklad - 1] = (sbyte)(numberofkarta.NullBasedArray[n_rasklad - 1] 
                        + 1);
            // cheyhod_temp is reused here to hold the suit of the returned card, not a seat.
            cheyhod_temp = (sbyte)(PlayedCards[n_hd - 1].Y);
            // The rank is appended at the end of that suit's row, not at its former position, and
            // FormRasklad is then called with that seat and suit.
            System.Array.Resize<sbyte>(ref Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1], (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) 
                            + 1));
            Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) - 1)] = (sbyte)(PlayedCards[n_hd - 1].X);
            FormRasklad(n_rasklad, cheyhod_temp);
            // Drops the undone move. The vk and chh entries are left in place and are overwritten
            // when a move with that number is made again.
            System.Array.Resize<System.Drawing.Point>(ref PlayedCards, (PABCSystem.PABCSystem.Length(PlayedCards) - 1));
            if (vis)
            {
                // The seat that got its card back is the one to move again, so the indicator
                // points to it.
                VisualRasklad(n_rasklad);
                switch (n_rasklad)
                {
                    case 1:
                        hoditSWE.Text = "S";
                        txtS.Color = System.Drawing.Color.Blue;
                        txtW.Color = System.Drawing.Color.Brown;
                        txtE.Color = System.Drawing.Color.Brown;
                        break;
                    case 2:
                        hoditSWE.Text = "W";
                        txtW.Color = System.Drawing.Color.Blue;
                        txtS.Color = System.Drawing.Color.Brown;
                        txtE.Color = System.Drawing.Color.Brown;
                        break;
                    case 3:
                        hoditSWE.Text = "E";
                        txtE.Color = System.Drawing.Color.Blue;
                        txtW.Color = System.Drawing.Color.Brown;
                        txtS.Color = System.Drawing.Color.Brown;
                        break;
                }

                ABCObjects.ABCObjects.RedrawObjects();
                PABCSystem.PABCSystem.Sleep(50);
            }
        }

        /// <summary>
        /// Looks at the trick in progress after move n_hd and returns true when the table cards and
        /// the hands still to play match one of the listed cases. Moves that end a trick (n_hd % 3
        /// = 0) always give false. Of each suit row, only element 0 and the last element are
        /// compared. Misère games (Miser) use a separate set of cases.
        /// </summary>
        public static bool otsek(sbyte n_hd)
        {
            sbyte cheyhod_temp;
            sbyte n_rasklad;
            sbyte n_rasklad1;
            bool result = false;
            switch ((n_hd % 3))
            {
                case 1:
                    // After the first card of a trick, cheyhod_temp is the led suit and the led
                    // card is PlayedCards[n_hd - 1].
                    cheyhod_temp = (sbyte)(PlayedCards[n_hd - 1].Y);
                    // n_rasklad and n_rasklad1 are the second and third seats to play this trick.
                    n_rasklad = (sbyte)(cheyhod % 3 + 1);
                    n_rasklad1 = (sbyte)((cheyhod + 1) 
                                % 3 + 1);
                    // Non-misère cases, each giving true. If the declarer led, either other seat
                    // has element 0 of the led suit above the lead, or, with a trump suit, is void
                    // in that suit and holds trumps. If the declarer is second, its element 0
                    // beats the lead and the third seat follows with a lower element 0. Or the
                    // declarer is void with trumps while the third seat follows suit, has no
                    // trumps or has a lower top trump. If the declarer is third, the same tests
                    // apply against the second seat.
                    if ((!Miser 
                                && (((cheyhod == Declarer) 
                                    && (((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                    && (Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1][0] > PlayedCards[n_hd - 1].X)) 
                                    || ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                    && (Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][0] > PlayedCards[n_hd - 1].X)) 
                                    || ((TrumpSuit > 0) 
                                    && (((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                    && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[TrumpSuit - 1]) > 0)) 
                                    || ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                    && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[TrumpSuit - 1]) > 0)))))) 
                            || ((cheyhod != Declarer) 
                                && (n_rasklad == Declarer) 
                                && (((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                && (Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1][0] > PlayedCards[n_hd - 1].X) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                && (Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][0] < Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1][0])) 
                                || ((TrumpSuit > 0) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[TrumpSuit - 1]) > 0) 
                                && ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                || (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[TrumpSuit - 1]) == 0) 
                                || (Rasklad[n_rasklad1].NullBasedArray[TrumpSuit - 1][0] < Rasklad[n_rasklad].NullBasedArray[TrumpSuit - 1][0]))))) 
                            || ((cheyhod != Declarer) 
                                && (n_rasklad1 == Declarer) 
                                && (((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                && (Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][0] > PlayedCards[n_hd - 1].X) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                && (Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1][0] < Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][0])) 
                                || ((TrumpSuit > 0) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[TrumpSuit - 1]) > 0) 
                                && ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                || (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[TrumpSuit - 1]) == 0) 
                                || (Rasklad[n_rasklad].NullBasedArray[TrumpSuit - 1][0] < Rasklad[n_rasklad1].NullBasedArray[TrumpSuit - 1][0]))))))) 
                        || (Miser 
                            && (((cheyhod == Declarer) 
                                && ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                || (Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) - 1)] < PlayedCards[n_hd - 1].X)) 
                                && ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                || (Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) - 1)] < PlayedCards[n_hd - 1].X))) 
                            || ((cheyhod != Declarer) 
                                && (n_rasklad == Declarer) 
                                && ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                || (Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) - 1)] < PlayedCards[n_hd - 1].X) 
                                || ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                && (Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) - 1)] < Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) - 1)])))) 
                            || ((cheyhod != Declarer) 
                                && (n_rasklad1 == Declarer) 
                                && ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                || (Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) - 1)] < PlayedCards[n_hd - 1].X) 
                                || ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                && (Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) - 1)] < Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad].NullBasedArray[cheyhod_temp - 1]) - 1)])))))))
                    {
                        // Misère cases, each giving true. The declarer led and each other seat is
                        // void in the led suit or has a last card below the lead. Or the declarer
                        // plays second or third and is void in the led suit, or has a last card
                        // below the lead, or has a last card below the last card of the other
                        // seat, which holds the suit.
                        result = true;
                    }

                    break;
                case 2:
                    // After the second card, cheyhod_temp is the led suit, the lead is
                    // PlayedCards[n_hd - 2] and the second card is PlayedCards[n_hd - 1].
                    cheyhod_temp = (sbyte)(PlayedCards[n_hd - 2].Y);
                    // n_rasklad is the seat that just played, and n_rasklad1 is the seat still to
                    // play.
                    n_rasklad = (sbyte)(cheyhod % 3 + 1);
                    n_rasklad1 = (sbyte)((cheyhod + 1) 
                                % 3 + 1);
                    // Non-misère, declarer second, true if: its card is an off-suit non-trump; or
                    // it follows below the lead or below the third seat's element 0; or the third
                    // seat is void in the suit with trumps; or it is a trump below the top trump
                    // of a third seat void in the suit. Declarer third, true if: its element 0
                    // beats the lead and the second card is an off-suit non-trump or lower in
                    // suit; or it is void with trumps and the second card is no trump or a lower
                    // trump.
                    if ((!Miser 
                                && (((n_rasklad == Declarer) 
                                && (((PlayedCards[n_hd - 1].Y != cheyhod_temp) 
                                && (PlayedCards[n_hd - 1].Y != TrumpSuit)) 
                                || ((PlayedCards[n_hd - 1].Y == cheyhod_temp) 
                                && ((PlayedCards[n_hd - 1].X < PlayedCards[n_hd - 2].X) 
                                || ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                && (PlayedCards[n_hd - 1].X < Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][0])) 
                                || ((TrumpSuit > 0) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[TrumpSuit - 1]) > 0)))) 
                                || ((PlayedCards[n_hd - 1].Y != cheyhod_temp) 
                                && (PlayedCards[n_hd - 1].Y == TrumpSuit) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[TrumpSuit - 1]) > 0) 
                                && (PlayedCards[n_hd - 1].X < Rasklad[n_rasklad1].NullBasedArray[TrumpSuit - 1][0])))) 
                            || ((n_rasklad != Declarer) 
                                && (n_rasklad1 == Declarer) 
                                && (((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                && (PlayedCards[n_hd - 2].X < Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][0]) 
                                && (((PlayedCards[n_hd - 1].Y != cheyhod_temp) 
                                && (PlayedCards[n_hd - 1].Y != TrumpSuit)) 
                                || ((PlayedCards[n_hd - 1].Y == cheyhod_temp) 
                                && (PlayedCards[n_hd - 1].X < Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][0])))) 
                                || ((TrumpSuit > 0) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                && (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[TrumpSuit - 1]) > 0) 
                                && ((PlayedCards[n_hd - 1].Y != TrumpSuit) 
                                || (PlayedCards[n_hd - 1].X < Rasklad[n_rasklad1].NullBasedArray[TrumpSuit - 1][0]))))) 
                            || ((n_rasklad != Declarer) 
                                && (n_rasklad1 != Declarer) 
                                && (((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                && (PlayedCards[n_hd - 2].X > Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][0])) 
                                || ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                && ((TrumpSuit == 0) 
                                || (PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[TrumpSuit - 1]) == 0)))) 
                                && (((PlayedCards[n_hd - 1].Y == cheyhod_temp) 
                                && (PlayedCards[n_hd - 1].X < PlayedCards[n_hd - 2].X)) 
                                || ((PlayedCards[n_hd - 1].Y != cheyhod_temp) 
                                && (PlayedCards[n_hd - 1].Y != TrumpSuit)))))) 
                        || (Miser 
                            && (((n_rasklad == Declarer) 
                                && (PlayedCards[n_hd - 1].Y == cheyhod_temp) 
                                && (PlayedCards[n_hd - 1].X > PlayedCards[n_hd - 2].X) 
                                && ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                || (PlayedCards[n_hd - 1].X > Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) - 1)]))) 
                            || ((n_rasklad != Declarer) 
                                && (n_rasklad1 == Declarer) 
                                && ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) == 0) 
                                || (Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) - 1)] < PlayedCards[n_hd - 2].X) 
                                || ((PlayedCards[n_hd - 1].Y == cheyhod_temp) 
                                && (Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) - 1)] < PlayedCards[n_hd - 1].X)))) 
                            || ((n_rasklad != Declarer) 
                                && (n_rasklad1 != Declarer) 
                                && (((PlayedCards[n_hd - 1].Y == cheyhod_temp) 
                                && (PlayedCards[n_hd - 1].X > PlayedCards[n_hd - 2].X)) 
                                || ((PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) > 0) 
                                && (Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1][(PABCSystem.PABCSystem.Length(Rasklad[n_rasklad1].NullBasedArray[cheyhod_temp - 1]) - 1)] > PlayedCards[n_hd - 2].X)))))))
                    {
                        // Non-misère, declarer led, true if the third seat's element 0 is below
                        // the lead, or the third seat is void with no trumps (or there is no trump
                        // suit), and the second card is lower in suit or an off-suit non-trump.
                        // Misère, true if: the declarer is second, follows above the lead, and the
                        // third seat is void or has a lower last card; or the declarer is third
                        // and is void, or its last card is below the lead or below a second card
                        // in suit; or the declarer led and the second card followed above it or
                        // the third seat's last card is above it.
                        result = true;
                    }

                    break;
            }

            // result stays false for a closing move and whenever no case matches.
            return result;
        }
    }
}
