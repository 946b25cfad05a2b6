/*
 * Handles a left click (mb 1) in one of two modes, chosen by IsDealt. Before the deal is settled,
 * it moves the yellow-highlighted card between four places: the home grid (KartaCoords 0), the
 * three hands 1–3 (listed per suit in Rasklad and counted in numberofkarta), and a two-slot
 * discard list snos (KartaCoords 8). It also applies the trump, first-lead, misère and declarer
 * buttons, and two start buttons that set IsDealt. Once dealt, it turns menubool, changebool and
 * myhodclick into request flags such as hodprog, vernhod or razigrend. The continue button and
 * menu items 5 and 6 clear IsDealt to return to setup. Cards are addressed as
 * Karta[k].NullBasedArray[j-1], with k 1–8 and j 1–4.
 */
using System;
using System.Drawing;

namespace pref6.CardGame{

public partial class Program {

/// <summary>
/// Gives 0 for a null array, so the Array.Resize calls below can grow a list that was never
/// allocated; Resize on a null reference creates a new array.
/// </summary>
private static int LengthOf(Array arr){
  return arr == null ? 0 : arr.Length;
}

/// <summary>
/// Any mb other than 1 leaves every field unchanged.
/// </summary>
public static void MouseDown(int x,int y,int mb){
  if (mb==1)  
    if (!IsDealt){
      int a;
      // For the yellow card and each destination jj whose moveofkarta flag is set and whose arrow
      // is visible, the code does three things in order. It takes the card from where it is,
      // places it at jj (0 is the discard, 1–3 are hands), then re-evaluates completion.
      for(int k = 1; k <= 8; k++){
        for(int j = 1; j <= 4; j++){
          if (Karta[k].NullBasedArray[j-1].Color == Color.Yellow)
            for(int jj = 0; jj <= 3; jj++){             
              if (moveofkarta.NullBasedArray[jj] && movearrow.NullBasedArray[jj].Visible){
                // Locations 1–7 index Rasklad directly; the holder's count in
                // numberofkarta[location-1] drops by one.
                if ((KartaCoords[k].NullBasedArray[j-1] > 0) && (KartaCoords[k].NullBasedArray[j-1] < 8)) {                  
                  numberofkarta.NullBasedArray[KartaCoords[k].NullBasedArray[j-1] - 1] -= 1;
                  a = 0;
                  // Linear search for the rank k in that suit's list; k must be present, since the
                  // loop has no bound of its own.
                  while (true)
                    {
                      if (Rasklad[KartaCoords[k].NullBasedArray[j-1]].NullBasedArray[j-1][a] == k)
                        break;
                      a += 1;
                    }
                  // Shifts the tail left over position a, then trims one slot. For example, list
                  // [2,5,7] with k=5 gives a=1 and ends as [2,7].
                  int last = LengthOf(Rasklad[KartaCoords[k].NullBasedArray[j-1]].NullBasedArray[j-1]) - 2;
                  for (int ii = a; ii <= last; ii++)
                    Rasklad[KartaCoords[k].NullBasedArray[j-1]].NullBasedArray[j-1][ii] = Rasklad[KartaCoords[k].NullBasedArray[j-1]].NullBasedArray[j-1][ii + 1];
                  Array.Resize(ref Rasklad[KartaCoords[k].NullBasedArray[j-1]].NullBasedArray[j-1], LengthOf(Rasklad[KartaCoords[k].NullBasedArray[j-1]].NullBasedArray[j-1]) - 1);
                  VisualRasklad(KartaCoords[k].NullBasedArray[j-1]);
                }
                
                // Leaving the discard: if snos holds two cards and this card is slot 0, slot 1 is
                // copied into slot 0 and its shape moves to the first discard spot. Dropping the
                // last slot then removes this card whether it sat in slot 0, slot 1 or alone.
                if (KartaCoords[k].NullBasedArray[j-1] == 8)
                  {
                    if ((LengthOf(snos) == 2) && (snos[0].NullBasedArray[0] == j) && (snos[0].NullBasedArray[1] == k)) 
                      {
                        snos[0].NullBasedArray[0] = snos[1].NullBasedArray[0];
                        snos[0].NullBasedArray[1] = snos[1].NullBasedArray[1];
                        Karta[snos[1].NullBasedArray[1]].NullBasedArray[snos[1].NullBasedArray[0]-1].MoveTo(55 + (Width + 400) / 2, 20);
                      }
                    var nsn = LengthOf(snos);
                    Array.Resize(ref snos, LengthOf(snos)-1);
                    for (int ii = nsn; ii <= snos.Length-1; ii++)
                      if (snos[ii] == null) snos[ii] = new SByteVector2();
                  }
                
                // For jj 1–3, the rank is appended to hand jj's list for suit j. FormRasklad and
                // VisualRasklad run for that hand before jj is recorded as the card's location.
                if (jj > 0)
                  {
                    numberofkarta.NullBasedArray[jj-1] += 1; 
                    Array.Resize(ref Rasklad[jj].NullBasedArray[j-1], LengthOf(Rasklad[jj].NullBasedArray[j-1]) + 1);
                    Rasklad[jj].NullBasedArray[j-1][Rasklad[jj].NullBasedArray[j-1].Length-1] = (sbyte)k;
                    FormRasklad((sbyte)jj, (sbyte)j);
                    VisualRasklad((sbyte)jj);
                    KartaCoords[k].NullBasedArray[j-1] = (sbyte)jj;
                  }
                else if ((LengthOf(snos) < 2) && (KartaCoords[k].NullBasedArray[j-1] < 8)) 
                  {
                    // Discard has room and the card came from the grid or a hand, so snos grows by
                    // one.
                    var nsn = LengthOf(snos);
                    Array.Resize(ref snos, LengthOf(snos)+1);
                    for (int ii = nsn; ii <= snos.Length-1; ii++)
                      if (snos[ii] == null) snos[ii] = new SByteVector2();
                    // Keeps the higher card in slot 0: higher j first, then higher k. Slot 0 is
                    // drawn at 55 + (Width+400)/2 and slot 1 at 110 + (Width+400)/2. For example,
                    // with snos[0] = (2,3), a new card j=2, k=5 takes slot 0 and (2,3) moves to
                    // slot 1.
                    if ((snos.Length == 2) && ((j > snos[0].NullBasedArray[0]) || ((j == snos[0].NullBasedArray[0]) && (k > snos[0].NullBasedArray[1]))))
                      {                     
                        snos[1].NullBasedArray[0] = snos[0].NullBasedArray[0];
                        snos[1].NullBasedArray[1] = snos[0].NullBasedArray[1];   
                        Karta[snos[1].NullBasedArray[1]].NullBasedArray[snos[1].NullBasedArray[0]-1].MoveTo(110 + (Width + 400) / 2, 20);
                        snos[0].NullBasedArray[0] = (sbyte)j;    
                        snos[0].NullBasedArray[1] = (sbyte)k;
                        Karta[k].NullBasedArray[j-1].MoveTo(55 + (Width + 400) / 2, 20);                     
                      }     
                    else 
                      {
                        // Otherwise the card takes the newest slot at 55*Length past
                        // (Width+400)/2: 55 for one card, 110 for two.
                        snos[snos.Length-1].NullBasedArray[0] = (sbyte)j;
                        snos[snos.Length-1].NullBasedArray[1] = (sbyte)k;
                        Karta[k].NullBasedArray[j-1].MoveTo(55*snos.Length + (Width + 400) / 2, 20);
                      }
                    KartaCoords[k].NullBasedArray[j-1] = 8;
                  }
                else 
                  {  
                    // Reached when jj is 0 but the discard is full, or when the card came from the
                    // discard; the card goes back to the grid. If the three hands total 29 at this
                    // point, every discard also returns to the grid and snos is emptied.
                    if (numberofkarta.NullBasedArray[0] + numberofkarta.NullBasedArray[1] + numberofkarta.NullBasedArray[2] == 29)
                      for (int ii = 1; ii <= 4; ii++)
                        for (int kk = 1; kk <= 8; kk++)
                            if (KartaCoords[kk].NullBasedArray[ii-1] == 8)
                              {
                                Karta[kk].NullBasedArray[ii-1].MoveTo(55*kk  + (Width - 545) / 2, 80*ii-60);   
                                var nsn = LengthOf(snos);
                                Array.Resize(ref snos, 0);                                
                                for (int ij = nsn; ij <= snos.Length-1; ij++)
                                  if (snos[ij] == null) snos[ij] = new SByteVector2();                                                                                                                  
                                KartaCoords[kk].NullBasedArray[ii-1] = 0;
                              }
                    // Grid position is x = 55*k + (Width-545)/2, y = 80*j - 60. With Width 1000,
                    // k=3, j=2, that gives (392, 100).
                    Karta[k].NullBasedArray[j-1].MoveTo(55*k + (Width - 545) / 2, 80*j-60); 
                    KartaCoords[k].NullBasedArray[j-1] = 0;
                  }
                                                                                                      
                // Resets the highlight to the card face colour, then calls MoveArrows with false
                // for this card.
                Karta[k].NullBasedArray[j-1].Color = GraphABC.GraphABC.RGB(245,240,240);
                MoveArrows(k, j, false);
                
                // With two discards, hands at 10/10/10 set fullraskl. When exactly two hands hold
                // 10, every grid card is dealt to the third hand. For example, 10/10/7 plus two
                // discards leaves 3 grid cards, all added to hand 3, and then fullraskl is set.
                if (LengthOf(snos) == 2)               
                  if ((numberofkarta.NullBasedArray[0] == 10) && (numberofkarta.NullBasedArray[1] == 10) && (numberofkarta.NullBasedArray[2] == 10))
                    {
                      allRaskl = false;
                      fullraskl = true;
                    }
                  else if ((numberofkarta.NullBasedArray[0] == 10) && (numberofkarta.NullBasedArray[1] == 10) && (numberofkarta.NullBasedArray[2] < 10))
                    {
                      for (int ii = 1; ii <= 4; ii++)                      
                        for (int kk = 1; kk <= 8; kk++)
                          if (KartaCoords[kk].NullBasedArray[ii-1] == 0)
                            {                       
                              numberofkarta.NullBasedArray[2] += 1;                               
                              Array.Resize(ref Rasklad[3].NullBasedArray[ii-1], LengthOf(Rasklad[3].NullBasedArray[ii-1]) + 1);
                              Rasklad[3].NullBasedArray[ii-1][Rasklad[3].NullBasedArray[ii-1].Length-1] = (sbyte)kk;
                              FormRasklad(3, (sbyte)ii);                                                            
                              KartaCoords[kk].NullBasedArray[ii-1] = 3;
                            }
                      VisualRasklad(3);
                      allRaskl = false;
                      fullraskl = true;
                    }
                  else if ((numberofkarta.NullBasedArray[0] == 10) && (numberofkarta.NullBasedArray[2] == 10) && (numberofkarta.NullBasedArray[1] < 10))
                    {
                      for (int ii = 1; ii <= 4; ii++)                      
                        for (int kk = 1; kk <= 8; kk++)
                          if (KartaCoords[kk].NullBasedArray[ii-1] == 0)
                            {                                                             
                              numberofkarta.NullBasedArray[1] += 1;
                              Array.Resize(ref Rasklad[2].NullBasedArray[ii-1], LengthOf(Rasklad[2].NullBasedArray[ii-1]) + 1);
                              Rasklad[2].NullBasedArray[ii-1][Rasklad[2].NullBasedArray[ii-1].Length-1] = (sbyte)kk;
                              FormRasklad(2, (sbyte)ii);                                                           
                              KartaCoords[kk].NullBasedArray[ii-1] = 2;
                            }
                      VisualRasklad(2);
                      allRaskl = false;
                      fullraskl = true;
                    }
                  else if ((numberofkarta.NullBasedArray[1] == 10) && (numberofkarta.NullBasedArray[2] == 10) && (numberofkarta.NullBasedArray[0] < 10))
                    {
                      for (int ii = 1; ii <= 4; ii++)                      
                        for (int kk = 1; kk <= 8; kk++)
                          if (KartaCoords[kk].NullBasedArray[ii-1] == 0)
                            {                        
                              numberofkarta.NullBasedArray[0] += 1;
                              Array.Resize(ref Rasklad[1].NullBasedArray[ii-1], LengthOf(Rasklad[1].NullBasedArray[ii-1]) + 1);
                              Rasklad[1].NullBasedArray[ii-1][Rasklad[1].NullBasedArray[ii-1].Length-1] = (sbyte)kk;
                              FormRasklad(1, (sbyte)ii);                                                       
                              KartaCoords[kk].NullBasedArray[ii-1] = 1;
                            }
                      VisualRasklad(1);
                      allRaskl = false;
                      fullraskl = true;
                    }                                             
                  else if (numberofkarta.NullBasedArray[0] == 10)
                    {
                      allRaskl = true;
                      fullraskl = false;
                    }
                  else {
                      allRaskl = false;
                      fullraskl = false;
                    } 
                else                
                  if ((numberofkarta.NullBasedArray[0] == 10) && (numberofkarta.NullBasedArray[1] == 10) && (numberofkarta.NullBasedArray[2] == 10))  
                    {
                      // All hands at 10 without two discards: every grid card goes to snos with
                      // the same ordering as a manual discard. With 8×4 cards in play, that brings
                      // snos to exactly two.
                      for (int ii = 1; ii <= 4; ii++)
                        for (int kk = 1; kk <= 8; kk++)
                          if (KartaCoords[kk].NullBasedArray[ii-1] == 0) 
                            {
                              var nsn = LengthOf(snos);
                              Array.Resize(ref snos, LengthOf(snos)+1);
                              for (int ij = nsn; ij <= snos.Length-1; ij++)
                                if (snos[ij] == null) snos[ij] = new SByteVector2();                              
                              if ((snos.Length == 2) && ((ii > snos[0].NullBasedArray[0]) || ((ii == snos[0].NullBasedArray[0]) && (kk > snos[0].NullBasedArray[1]))))
                                      {                     
                                        snos[1].NullBasedArray[0] = snos[0].NullBasedArray[0];
                                        snos[1].NullBasedArray[1] = snos[0].NullBasedArray[1]; 
                                        Karta[snos[1].NullBasedArray[1]].NullBasedArray[snos[1].NullBasedArray[0]-1].MoveTo(110 + (Width + 400) / 2, 20);
                                        snos[0].NullBasedArray[0] = (sbyte)ii;    
                                        snos[0].NullBasedArray[1] = (sbyte)kk;
                                        Karta[kk].NullBasedArray[ii-1].MoveTo(55 + (Width + 400) / 2, 20);                     
                                      }     
                                    else 
                                      {
                                        snos[snos.Length-1].NullBasedArray[0] = (sbyte)ii;
                                        snos[snos.Length-1].NullBasedArray[1] = (sbyte)kk;
                                        Karta[kk].NullBasedArray[ii-1].MoveTo(55*snos.Length + (Width + 400) / 2, 20);                                       
                                      }
                              KartaCoords[kk].NullBasedArray[ii-1] = 8;
                            }
                      allRaskl = false;
                      fullraskl = true;
                    }
                  else {
                      allRaskl = false;
                      fullraskl = false;
                    } 
                
                // Consumes this move request so the same destination is not applied again on the
                // next click.
                moveofkarta.NullBasedArray[jj] = false;
                evnts = true;
              }
            }
        }
      }
    
      // Each trump button sets TrumpSuit 1–4 with its symbol, black for 1–2 and red for 3–4.
      // kozText_sh and Top are reset because the TrumpSuit 0 label below changes them.
      if (Pikbool)
        {
          TrumpSuit = 1;
          kozText.Text = "♠";
          kozText.Color = Color.Black;
          kozText.FontSize = 40;
          kozText_sh = 0;
          kozText.Top = Height - 250;
          evnts = true;
        }
    
      if (Trefbool)
      {
        TrumpSuit = 2;
        kozText.Text = "♣";
        kozText.Color = Color.Black;
        kozText.FontSize = 40;
        kozText_sh = 0;
        kozText.Top = Height - 250;
        evnts = true;
      }
      if (Bubbool)
      {
        TrumpSuit = 3;
        kozText.Text = "♦";
        kozText.Color = Color.Red;
        kozText.FontSize = 40;
        kozText_sh = 0;
        kozText.Top = Height - 250;
        evnts = true;
      }
      if (Chervbool)
      {
        TrumpSuit = 4;
        kozText.Text = "♥";
        kozText.Color = Color.Red;
        kozText.FontSize = 40;
        kozText_sh = 0;
        kozText.Top = Height - 250;
        evnts = true;
      }
      // TrumpSuit 0 uses a two-letter label at font 28, drawn 12 pixels lower (Height-238 instead
      // of Height-250), with kozText_sh 12.
      if (BKbool)
      {
        TrumpSuit = 0;
        kozText.Text = "БК";
        kozText.Color = Color.Brown;
        kozText.FontSize = 28;
        kozText_sh = 12;
        kozText.Top = Height - 238;
        evnts = true;
      }
    
      // First lead: cheyhod 1/2/3 for S/W/E; the chosen label turns blue and the other two brown.
      if (Sbool)
      {
        cheyhod = 1;
        hoditSWE.Text = "S";
        txtS.Color = Color.Blue;
        txtW.Color = Color.Brown;
        txtE.Color = Color.Brown;
        evnts = true;
      }
      if (Wbool)
      {
        cheyhod = 2;
        hoditSWE.Text = "W";
        txtW.Color = Color.Blue;
        txtE.Color = Color.Brown;
        txtS.Color = Color.Brown;
        evnts = true;
      }
      if (Ebool)
      {
        cheyhod = 3;
        hoditSWE.Text = "E";
        txtE.Color = Color.Blue;
        txtW.Color = Color.Brown;
        txtS.Color = Color.Brown;
        evnts = true;
      }
      // Turning misère off restores the trump saved in Koz_temp only if misère was on, so a
      // repeated "no" keeps the current trump.
      if (miserNobool)
      {
        if (Miser) TrumpSuit = Koz_temp;
        Miser = false;
        MiserYesNoText.Text = "нет";
        kozRect.Visible = true;
        kozText.Visible = true;
        evnts = true;
      }
      // Turning misère on saves the trump only when misère was off. A second "yes" therefore
      // cannot overwrite the saved value with the 0 set here; trump controls stay hidden while
      // misère is on.
      if (miserYesbool)
      {
        if (!Miser) Koz_temp = TrumpSuit;
        TrumpSuit = 0;
        Miser = true;
        MiserYesNoText.Text = "да";
        kozRect.Visible = false;
        kozText.Visible = false;
        evnts = true;
      }
      // Declarer 1/2/3 corresponds to S/W/E.
      if (Srazigrbool)
      {
        Declarer = 1;
        razigrSWE.Text = "S";
        evnts = true;
      }
      if (Wrazigrbool)
      {
        Declarer = 2;
        razigrSWE.Text = "W";
        evnts = true;
      }
      if (Erazigrbool)
      {
        Declarer = 3;
        razigrSWE.Text = "E";
        evnts = true;
      }
    
      // Start button, active while painted LightGray: it hides itself and lays each discard
      // (location 8) along the top at Width/2 + 178 + 55*n. n counts from 1 in the order j 4→1, k
      // 8→1. Each card then gets location 7, Kartasnos true and KartaHod false.
      if (gotovoRect.Color == Color.LightGray)
      {
        gotovoRect.Visible = false;
        gotovoRect.Color = Color.Silver;
    
        LayoutIndex = 1;
        for (int k = 4; k >= 1; k--)
          for (int j = 8; j >= 1; j--)
            if (KartaCoords[j].NullBasedArray[k-1] == 8)
              {
                Kartasnos[j].NullBasedArray[k-1] = true;
                KartaHod[j].NullBasedArray[k-1] = false;
                Karta[j].NullBasedArray[k-1].MoveTo(Width / 2 + 178 + 55*LayoutIndex, 20);
                KartaCoords[j].NullBasedArray[k-1] = 7;
                LayoutIndex += 1;
              }
        
        // The three counters and table slots 0–2000000 are emptied only when an earlier game used
        // a different misère flag or declarer. The first game skips this through first_igr.
        if (!first_igr && ((hshMiser != Miser) || (hshigr != Declarer))) 
          {
            NodeCount = 0;
            RecordCount = 0;
            CollisionCount = 0;
            for (int ii = 0; ii <= 2000000; ii++)
              Array.Resize(ref table[ii], 0);                        
          }
        first_igr = false;                                                        
        hshMiser = Miser;
        hshigr = Declarer;
        ResarrayRaskl = false; 
        // From here on, clicks take the play branch below.
        IsDealt = true;
      }
    
      // Second start button: discards get location 9 at Width - 200 + 55*n. Afterwards only hand 1
      // and those discards stay visible, and ResarrayRaskl is set to true, unlike the first
      // button.
      if (allrasklRect.Color == Color.LightGray)
        {
          allrasklRect.Visible = false;
          allrasklRect.Color = Color.Silver;

          LayoutIndex = 1;
          for (int k = 4; k >= 1; k--)
            for (int j = 8; j >= 1; j--)
              {
                if (KartaCoords[j].NullBasedArray[k-1] == 8)
                  {
                    Kartasnos[j].NullBasedArray[k-1] = true;
                    Karta[j].NullBasedArray[k-1].MoveTo(Width - 200 + 55*LayoutIndex, 20);
                    KartaCoords[j].NullBasedArray[k-1] = 9;
                    LayoutIndex += 1;
                  }
                KartaHod[j].NullBasedArray[k-1] = false;
                if (!((KartaCoords[j].NullBasedArray[k-1] == 1) || (KartaCoords[j].NullBasedArray[k-1] == 9))) Karta[j].NullBasedArray[k-1].Visible = false;
              }
          ResarrayRaskl = true;
          IsDealt = true;
        }
    }  
    else {
      // Takes the yellow card as the move. If several are yellow, the last one in scan order wins
      // (highest jj, then highest ii). ClickedRank and ClickedSuit are set before not_optimkarta
      // and myhodbool.
      if (myhodclick) 
        {       
          for (int jj = 1; jj <= 8; jj++)
            for (int ii = 1; ii <= 4; ii++)
              if (Karta[jj].NullBasedArray[ii-1].Color == Color.Yellow) 
                {
                  ClickedRank = jj;
                  ClickedSuit = ii;
                  not_optimkarta();
                  myhodbool = true;
                }  
          myhodclick = false;
        }
          
      // Each menubool entry is cleared after handling, so a single click acts once; most requests
      // call not_optimkarta before raising their flag.
      if (menubool.NullBasedArray[0])
        {                                   
          pokazoptim = true;                        
          menubool.NullBasedArray[0] = false;
        }                     

      // hodprog is requested only while mousenot is false and n_hoda is at most 30.
      if (menubool.NullBasedArray[1])
        {    
          if (!mousenot)
            if (n_hoda <= 30)
              {
                not_optimkarta();
                hodprog = true;
              }
          menubool.NullBasedArray[1] = false;
        }
        
      // Toggle: the first click changes the caption and sets razigrend; the next click sets stop
      // instead.
      if (menubool.NullBasedArray[2])
        {
          switch_end = !switch_end;
          if (switch_end)
            {
              not_optimkarta();
              menu.NullBasedArray[2].Text = "стоп";  
              razigrend = true;
            }  
          else
            stop = true;      
          menubool.NullBasedArray[2] = false;
        }
        
      // vernhod is requested only when n_hoda is above 1.
      if (menubool.NullBasedArray[3])
        {
          if (n_hoda > 1)
            {
              not_optimkarta();
              vernhod = true;
            }          
          menubool.NullBasedArray[3] = false;
        }
        
      // Same toggle pattern as item 2, but only when n_hoda is above 1; otherwise switch_begin is
      // left unchanged.
      if (menubool.NullBasedArray[4])
        {
          if (n_hoda > 1)
            {
              switch_begin = !switch_begin;
              if (switch_begin)
                {
                  not_optimkarta();
                  menu.NullBasedArray[4].Text = "стоп";
                  beginRasklad = true;
                }  
              else
                stop = true;   
            }           
          menubool.NullBasedArray[4] = false;
        }  

      // Ends play and clears IsDealt, so the next click returns to setup; item 6 below also sets
      // newRasklad.
      if (menubool.NullBasedArray[5]) 
         {
          not_optimkarta();
          @switch = false;
          endofplay = true;
          IsDealt = false;
          menubool.NullBasedArray[5] = false;
        }
        
      if (menubool.NullBasedArray[6]) 
        {
          not_optimkarta();
          @switch = false;
          endofplay = true;
          newRasklad = true;
          IsDealt = false;
          menubool.NullBasedArray[6] = false;
        }
        
      // Cards at location 7 move to the right-hand row as location 9, numbered from 1. Cards
      // outside hand 1 and location 7 are hidden, including any already at 9.
      if (menubool.NullBasedArray[7])
        {   
          LayoutIndex = 1;
          for (int k = 4; k >= 1; k--)
            for (int j = 8; j >= 1; j--)
              {
                KartaHod[j].NullBasedArray[k-1] = false;
                if (!((KartaCoords[j].NullBasedArray[k-1] == 1) || (KartaCoords[j].NullBasedArray[k-1] == 7))) 
                  Karta[j].NullBasedArray[k-1].Visible = false;          
                else if (KartaCoords[j].NullBasedArray[k-1] == 7) {
                    Karta[j].NullBasedArray[k-1].MoveTo(Width - 200 + 55*LayoutIndex, 20);
                    KartaCoords[j].NullBasedArray[k-1] = 9;
                    LayoutIndex += 1;
                  }
              }          

          num_vz.Visible = false;          
          num_hd.Visible = false;
          txtSnos.Visible = false;

          for (int i = 1; i <= 8; i++)
            menu.NullBasedArray[i-1].Visible = false;
            
          // Hides tablres rows 1–4 in columns 1–6, but only column 1 of row 5.
          for (int ii = 1; ii <= 5; ii++)
            for (int k = 1; k <= 6; k++)
              if ((k == 1) || (ii < 5)) tablres[ii].NullBasedArray[k-1].Visible = false;
                   
          tablresText.Visible = false;
          changeRaskladText1.Visible = false;
          changeRaskladText2.Visible = false;
          // mousenot blocks item 1's hodprog request while raschet is pending.
          mousenot = true;
          ResarrayRaskl = true;
          not_optimkarta();
          raschet = true;
          menubool.NullBasedArray[7] = false;
        }
    
      // Scans tablres rows 2–4 at zero-based cells 1..ColumnCount. The previously chosen cell is
      // repainted plain and the yellow one pink. ChosenColumn stores kk+1 because it is indexed as
      // ChosenColumn-1. Example: ii=2, kk=5, not misère gives ChosenRow 3, ChosenColumn 6, k_tmp
      // 0, chh_tmp 2.
      if (changebool) 
        {                       
          for (int kk = 1; kk <= ColumnCount; kk++)
            for (int ii = 1; ii <= 3; ii++)
              if (tablres[ii+1].NullBasedArray[kk].Color == Color.Yellow) 
                {
                  tablres[ChosenRow].NullBasedArray[ChosenColumn-1].Color = GraphABC.GraphABC.RGB(240,240,240);                  
                  tablres[ii+1].NullBasedArray[kk].Color = GraphABC.GraphABC.RGB(255,190,190);
                  evnts = true;
                  ChosenRow = ii+1;
                  ChosenColumn = kk+1;  
                  // k_tmp becomes kk for cells up to 4 and 0 beyond; in misère it keeps its old
                  // value.
                  if (!Miser) 
                    if (kk <= 4)
                      k_tmp = kk;
                    else
                      k_tmp = 0;
                  chh_tmp = ii;
                  not_optimkarta();
                  changeraskl = true;
                }
          changebool = false;
        }
        
      // Continue button: resets the three counters but leaves table untouched. It hides all
      // results text and stacks the first three lines at y = 5, 20, 35.
      if (continRect.Visible && (continRect.Color == Color.LightGray))
        {
          continRect.Visible = false;
          continRect.Color = Color.Silver;
          NodeCount = 0;
          RecordCount = 0;
          CollisionCount = 0;
          for (int i_ = 0; i_ <= LengthOf(resultsText)-1; i_++)
            resultsText[i_].Visible = false;
          for (int i_ = 0; i_ <= 2; i_++) resultsText[i_].MoveTo(10,5+15*i_);
          txtE.Visible = true;
          txtW.Visible = true;
          txtS.Visible = true;
          txtSnosAll.Visible = false;
          // A Declarer outside 1–3 leaves razigrSWE unchanged.
          switch (Declarer)
          {
            case 1: razigrSWE.Text = "S"; break;
            case 2: razigrSWE.Text = "W"; break;
            case 3: razigrSWE.Text = "E"; break;
          }
          // Shows all 32 cards again, and clearing IsDealt sends the next click to setup.
          for (int k = 4; k >= 1; k--)
            for (int j = 8; j >= 1; j--)              
              Karta[j].NullBasedArray[k-1].Visible = true;
          
          mousenot = false;
          @switch = false;
          endofplay = true;
          IsDealt = false;
          ResarrayRaskl = false;
        }  
    }  
  }
}
} 
