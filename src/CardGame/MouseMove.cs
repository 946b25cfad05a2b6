/*
 * Updates hover highlighting and matching hover flags for the card table's clickable objects on
 * each mouse move, but only while no button is held. While a deal is in progress (IsDealt), it
 * handles eligible cards, result-table cells and the eight menu rows along the bottom-left.
 * Otherwise it handles the four move arrows, four pickers in the bottom-right corner, and the
 * gotovo and allraskl buttons. Each element has a paired flag or colour that is set when the
 * pointer is over it and reset when it is not, so state from the previous position is cleared on
 * every move. evnts is set whenever a colour or flag may have changed.
 */
using ABCObjects;
using GraphABC;
using System.Drawing;

namespace pref6.CardGame {
	public partial class Program {
		/// <summary>
		/// Only mb == 0 is handled. With any other button value the method returns without touching
		/// any state.
		/// </summary>
		public static void MouseMove(int x, int y, int mb) {
			if (mb == 0) {
				// Reset on every move so that, in the loops below, only the first hovered eligible
				// card triggers the hover action.
				ClickFlag = false;
				// Cards are considered only when stop is true, mousenot is false and the pointer
				// is not over any visible move arrow, so a visible arrow takes precedence over a
				// card under it.
				if (stop && !mousenot && (!movearrow[1].Visible || !movearrow[1].PtInside(x, y)) && (!movearrow[2].Visible || !movearrow[2].PtInside(x, y)) && (!movearrow[3].Visible || !movearrow[3].PtInside(x, y)) && (!movearrow[0].Visible || !movearrow[0].PtInside(x, y))) {
					// Card indices start at 1: karta runs 1..8 and numkarta runs 1..4.
					for (int karta = 1; karta <= 8; karta++) {
						for (int numkarta = 1; numkarta <= 4; numkarta++) {
							// A hovered card with KartaHod set first gets its base colour back:
							// green-tinted if KartaColor is set, off-white otherwise.
							if (KartaHod[karta][numkarta] && Karta[karta][numkarta].PtInside(x, y)) {
								if (KartaColor[karta][numkarta])
									Karta[karta][numkarta].Color = GraphABC.GraphABC.RGB(200, 245, 200);
								else Karta[karta][numkarta].Color = GraphABC.GraphABC.RGB(245, 240, 240);
								// If a second eligible card overlaps the pointer, it keeps its
								// base colour and triggers nothing.
								if (!ClickFlag) {
									// Yellow marks the hovered card, but only when myhodbool is
									// false. The else-branch below relies on that yellow as its
									// "was hovered" marker.
									if (!myhodbool) Karta[karta][numkarta].Color = System.Drawing.Color.Yellow;
									// During a deal, the hover only sets myhodclick; before a
									// deal, MoveArrows is called for this card instead.
									if (IsDealt)
										myhodclick = true;
									else MoveArrows(karta, numkarta, true);
									ClickFlag = true;
									evnts = true;
								}
							} else if (Karta[karta][numkarta].Color == System.Drawing.Color.Yellow) {
								if (KartaColor[karta][numkarta])
									Karta[karta][numkarta].Color = GraphABC.GraphABC.RGB(200, 245, 200);
								else Karta[karta][numkarta].Color = GraphABC.GraphABC.RGB(245, 240, 240);
								// Mirrors the hover branch: myhodclick is cleared, or MoveArrows
								// is called with false.
								if (IsDealt)
									myhodclick = false;
								else MoveArrows(karta, numkarta, false);
								ClickFlag = false;
								evnts = true;
							}
						}
					}
				}
				// Once dealt, the table cells and menu rows are handled; otherwise the pickers
				// are.
				if (IsDealt) {
					// While ResarrayRaskl is true, result cells and menu rows never highlight.
					if (!ResarrayRaskl) {
						for (int column = 1; column <= ColumnCount; column++) {
							for (int leader = 1; leader <= 3; leader++) {
								// tablres is offset by one, so leader 1..3 maps to rows 2..4 and
								// column c maps to column c+1. Row 1 and column 1 never react.
								if (tablres[leader + 1][column + 1].Visible && tablres[leader + 1][column + 1].PtInside(x, y)) {
									tablres[leader + 1][column + 1].Color = System.Drawing.Color.Yellow;
									changebool = true;
									evnts = true;
								} else if (tablres[leader + 1][column + 1].Color == System.Drawing.Color.Yellow) {
									changebool = false;
									// The restored colour is pink for the hshcheyhod row in the
									// highlighted column, light grey elsewhere. That column is 5
									// under Miser or when TrumpSuit is 0, and is column TrumpSuit
									// when TrumpSuit > 0. Example: TrumpSuit 3 and hshcheyhod 2
									// make tablres[3][4] pink.
									if (leader == hshcheyhod && ((Miser || (TrumpSuit == 0 && column == 5)) || (TrumpSuit > 0 && column == TrumpSuit)))
										tablres[leader + 1][column + 1].Color = GraphABC.GraphABC.RGB(255, 190, 190);
									else tablres[leader + 1][column + 1].Color = GraphABC.GraphABC.RGB(240, 240, 240);
									evnts = true;
								}
							}
						}
					}
					// The menu rows are 25-pixel bands at x 10..315, stacked from Height-235 down
					// to Height-34. The last band is 26 pixels tall. For example, with Height 700,
					// row 0 covers y 465..490. Only row 0 includes its top edge; each later band
					// starts just below the previous one. Every row is reset on every move.
					if (((!ResarrayRaskl && !mousenot) && stop) && x >= 10 && x <= 315 && y >= Height - 235 && y <= Height - 210) {
						menubool[0] = true;
						menu[0].Color = System.Drawing.Color.White;
						menu[0].TextScale = 0.9;
						evnts = true;
					} else {
						menubool[0] = false;
						menu[0].Color = GraphABC.GraphABC.RGB(230, 230, 230);
						menu[0].TextScale = 0.8;
						evnts = true;
					}
					// Row 1 requires n_hoda <= 30 and stop, but ignores mousenot.
					if ((!ResarrayRaskl && n_hoda <= 30) && stop && x >= 10 && x <= 315 && y > Height - 210 && y <= Height - 185) {
						menubool[1] = true;
						menu[1].Color = System.Drawing.Color.White;
						menu[1].TextScale = 0.9;
						evnts = true;
					} else {
						menubool[1] = false;
						menu[1].Color = GraphABC.GraphABC.RGB(230, 230, 230);
						menu[1].TextScale = 0.8;
						evnts = true;
					}
					// Row 2 requires stop and switch_end to differ. With stop false, it can still
					// highlight when switch_end is true.
					if ((!ResarrayRaskl) && n_hoda <= 30 && !mousenot && ((stop && !switch_end) || (!stop && switch_end)) && x >= 10 && x <= 315 && y > Height - 185 && y <= Height - 160) {
						menubool[2] = true;
						menu[2].Color = System.Drawing.Color.White;
						menu[2].TextScale = 0.9;
						evnts = true;
					} else {
						menubool[2] = false;
						menu[2].Color = GraphABC.GraphABC.RGB(230, 230, 230);
						menu[2].TextScale = 0.8;
						evnts = true;
					}
					// Row 3 is enabled only after the first move (n_hoda > 1).
					if ((!ResarrayRaskl && n_hoda > 1 && !mousenot) && stop && x >= 10 && x <= 315 && y > Height - 160 && y <= Height - 135) {
						menubool[3] = true;
						menu[3].Color = System.Drawing.Color.White;
						menu[3].TextScale = 0.9;
						evnts = true;
					} else {
						menubool[3] = false;
						menu[3].Color = GraphABC.GraphABC.RGB(230, 230, 230);
						menu[3].TextScale = 0.8;
						evnts = true;
					}
					// Row 4 requires stop and switch_begin to differ, the same pattern as row 2.
					if ((!ResarrayRaskl && n_hoda > 1 && !mousenot) && ((stop && !switch_begin) || (!stop && switch_begin))
						   && x >= 10 && x <= 315 && y > Height - 135 && y <= Height - 110) {
						menubool[4] = true;
						menu[4].Color = System.Drawing.Color.White;
						menu[4].TextScale = 0.9;
						evnts = true;
					} else {
						menubool[4] = false;
						menu[4].Color = GraphABC.GraphABC.RGB(230, 230, 230);
						menu[4].TextScale = 0.8;
						evnts = true;
					}
					if ((!ResarrayRaskl && !mousenot) && stop && x >= 10 && x <= 315 && y > Height - 110 && y <= Height - 85) {
						menubool[5] = true;
						menu[5].Color = System.Drawing.Color.White;
						menu[5].TextScale = 0.9;
						evnts = true;
					} else {
						menubool[5] = false;
						menu[5].Color = GraphABC.GraphABC.RGB(230, 230, 230);
						menu[5].TextScale = 0.8;
						evnts = true;
					}
					if ((!ResarrayRaskl && !mousenot) && stop && x >= 10 && x <= 315 && y > Height - 85 && y <= Height - 60) {
						menubool[6] = true;
						menu[6].Color = System.Drawing.Color.White;
						menu[6].TextScale = 0.9;
						evnts = true;
					} else {
						menubool[6] = false;
						menu[6].Color = GraphABC.GraphABC.RGB(230, 230, 230);
						menu[6].TextScale = 0.8;
						evnts = true;
					}
					// Row 7 is enabled only when n_hoda == 1.
					if ((!ResarrayRaskl && !mousenot && n_hoda == 1) && stop && x >= 10 && x <= 315 && y > Height - 60 && y <= Height - 34) {
						menubool[7] = true;
						menu[7].Color = System.Drawing.Color.White;
						menu[7].TextScale = 0.9;
						evnts = true;
					} else {
						menubool[7] = false;
						menu[7].Color = GraphABC.GraphABC.RGB(230, 230, 230);
						menu[7].TextScale = 0.8;
						evnts = true;
					}
					// continRect is handled only while ResarrayRaskl is true, when the rows above
					// are disabled.
					if (ResarrayRaskl && continRect.Visible) {
						if (continRect.PtInside(x, y)) continRect.Color = System.Drawing.Color.LightGray;
						else continRect.Color = System.Drawing.Color.Silver;
						evnts = true;
					}
				} else {
					// A visible arrow under the pointer turns pink and sets moveofkarta[i]. A
					// visible arrow not under it turns yellow and clears the flag. Hidden arrows
					// keep both their colour and their flag.
					for (int i = 0; i <= 3; i++) {
						if (movearrow[i].Visible)
							if (movearrow[i].PtInside(x, y)) {
								movearrow[i].Color = GraphABC.GraphABC.RGB(255, 190, 190);
								moveofkarta[i] = true;
							} else {
								movearrow[i].Color = System.Drawing.Color.Yellow;
								moveofkarta[i] = false;
							}
					}
					// kozRectbool acts as a latch. It is set only in the header strip
					// (Height-245..Height-195) and cleared only when the pointer leaves the larger
					// area down to Height-155, or when Miser is set. As a result, the suit cells
					// below react only if the pointer entered through the header. With Width 1000,
					// the header spans x 652..819.
					if ((!Miser && x >= Width - 348 && x <= Width - 181) && (y >= Height - 245 && y <= Height - 195))
						kozRectbool = true;
					if ((Miser || x < Width - 348 || x > Width - 181) || (y < Height - 245 || y >= Height - 155))
						kozRectbool = false;
					// Five cells, each about 33 pixels wide, run from Width-348 to Width-181 at y
					// Height-190..Height-155. Only the first cell includes its left edge.
					if ((kozRectbool && x >= Width - 348 && x <= Width - 315) && (y >= Height - 190 && y < Height - 155)) {
						Pikbool = true;
						kozMast[0].Color = System.Drawing.Color.White;
						kozMast[0].TextScale = 1;
						evnts = true;
					} else {
						Pikbool = false;
						kozMast[0].Color = System.Drawing.Color.LightGray;
						kozMast[0].TextScale = 0.9;
						evnts = true;
					}
					if ((kozRectbool && x > Width - 315 && x <= Width - 282) && (y >= Height - 190 && y < Height - 155)) {
						Trefbool = true;
						kozMast[1].Color = System.Drawing.Color.White;
						kozMast[1].TextScale = 1;
						evnts = true;
					} else {
						Trefbool = false;
						kozMast[1].Color = System.Drawing.Color.LightGray;
						kozMast[1].TextScale = 0.9;
						evnts = true;
					}
					if ((kozRectbool && x > Width - 282 && x <= Width - 248) && (y >= Height - 190 && y < Height - 155)) {
						Bubbool = true;
						kozMast[2].Color = System.Drawing.Color.White;
						kozMast[2].TextScale = 1;
						evnts = true;
					} else {
						Bubbool = false;
						kozMast[2].Color = System.Drawing.Color.LightGray;
						kozMast[2].TextScale = 0.9;
						evnts = true;
					}
					if ((kozRectbool && x > Width - 248 && x <= Width - 215) && (y >= Height - 190 && y < Height - 155)) {
						Chervbool = true;
						kozMast[3].Color = System.Drawing.Color.White;
						kozMast[3].TextScale = 1;
						evnts = true;
					} else {
						Chervbool = false;
						kozMast[3].Color = System.Drawing.Color.LightGray;
						kozMast[3].TextScale = 0.9;
						evnts = true;
					}
					// The fifth cell uses smaller text scales (0.8 and 0.7) than the four before
					// it.
					if ((kozRectbool && x > Width - 215 && x <= Width - 181) && (y >= Height - 190 && y < Height - 155)) {
						BKbool = true;
						kozMast[4].Color = System.Drawing.Color.White;
						kozMast[4].TextScale = 0.8;
						evnts = true;
					} else {
						BKbool = false;
						kozMast[4].Color = System.Drawing.Color.LightGray;
						kozMast[4].TextScale = 0.7;
						evnts = true;
					}
					// hodRectbool uses the same latch: it is set in the header at
					// Height-155..Height-110 and cleared outside x Width-348..Width-247 or y
					// Height-155..Height-70.
					if ((x >= Width - 348 && x <= Width - 247) && (y >= Height - 155 && y <= Height - 110))
						hodRectbool = true;
					if (x < Width - 348 || x > Width - 247 || (y < Height - 155 || y > Height - 70))
						hodRectbool = false;
					// Three cells in the band Height-105..Height-70 each set one of Sbool, Wbool
					// or Ebool.
					if ((hodRectbool && x >= Width - 348 && x <= Width - 315) && (y >= Height - 105 && y <= Height - 70)) {
						Sbool = true;
						hoditSWErect[0].Color = System.Drawing.Color.White;
						hoditSWErect[0].TextScale = 0.8;
						evnts = true;
					} else {
						Sbool = false;
						hoditSWErect[0].Color = System.Drawing.Color.LightGray;
						hoditSWErect[0].TextScale = 0.7;
						evnts = true;
					}
					if ((hodRectbool && x > Width - 315 && x <= Width - 281) && (y >= Height - 105 && y <= Height - 70)) {
						Wbool = true;
						hoditSWErect[1].Color = System.Drawing.Color.White;
						hoditSWErect[1].TextScale = 0.8;
						evnts = true;
					} else {
						Wbool = false;
						hoditSWErect[1].Color = System.Drawing.Color.LightGray;
						hoditSWErect[1].TextScale = 0.7;
						evnts = true;
					}
					if ((hodRectbool && x > Width - 281 && x <= Width - 247) && (y >= Height - 105 && y <= Height - 70)) {
						Ebool = true;
						hoditSWErect[2].Color = System.Drawing.Color.White;
						hoditSWErect[2].TextScale = 0.8;
						evnts = true;
					} else {
						Ebool = false;
						hoditSWErect[2].Color = System.Drawing.Color.LightGray;
						hoditSWErect[2].TextScale = 0.7;
						evnts = true;
					}
					// mizRectbool follows the same latch pattern, over x Width-198..Width-92.
					if ((x >= Width - 198 && x <= Width - 92) && (y >= Height - 155 && y <= Height - 110))
						mizRectbool = true;
					if (x < Width - 198 || x > Width - 92 || (y < Height - 155 || y > Height - 70))
						mizRectbool = false;
					// The two cells split at Width-145: the left one sets miserNobool, the right
					// one sets miserYesbool.
					if ((mizRectbool && x >= Width - 198 && x <= Width - 145) && (y >= Height - 105 && y <= Height - 70)) {
						miserNobool = true;
						mizrect[0].Color = System.Drawing.Color.White;
						mizrect[0].TextScale = 0.8;
						evnts = true;
					} else {
						miserNobool = false;
						mizrect[0].Color = System.Drawing.Color.LightGray;
						mizrect[0].TextScale = 0.7;
						evnts = true;
					}
					if ((mizRectbool && x > Width - 145 && x <= Width - 92) && (y >= Height - 105 && y <= Height - 70)) {
						miserYesbool = true;
						mizrect[1].Color = System.Drawing.Color.White;
						mizrect[1].TextScale = 0.8;
						evnts = true;
					} else {
						miserYesbool = false;
						mizrect[1].Color = System.Drawing.Color.LightGray;
						mizrect[1].TextScale = 0.7;
						evnts = true;
					}
					// The latch is set only for x up to Width-182, but its cells lie at
					// Width-171..Width-70. The pointer must therefore enter on the left and move
					// right while staying inside the clearing bounds (x Width-348..Width-70, y
					// Height-70..Height-25).
					if ((x >= Width - 348 && x <= Width - 182) && (y >= Height - 70 && y <= Height - 25))
						razigrRectbool = true;
					if (x < Width - 348 || x > Width - 70 || (y < Height - 70 || y > Height - 25))
						razigrRectbool = false;
					if ((razigrRectbool && x >= Width - 171 && x <= Width - 138) && (y >= Height - 60 && y <= Height - 25)) {
						Srazigrbool = true;
						razigrSWErect[0].Color = System.Drawing.Color.White;
						razigrSWErect[0].TextScale = 0.8;
						evnts = true;
					} else {
						Srazigrbool = false;
						razigrSWErect[0].Color = System.Drawing.Color.LightGray;
						razigrSWErect[0].TextScale = 0.7;
						evnts = true;
					}
					if ((razigrRectbool && x > Width - 138 && x <= Width - 104) && (y >= Height - 60 && y <= Height - 25)) {
						Wrazigrbool = true;
						razigrSWErect[1].Color = System.Drawing.Color.White;
						razigrSWErect[1].TextScale = 0.8;
						evnts = true;
					} else {
						Wrazigrbool = false;
						razigrSWErect[1].Color = System.Drawing.Color.LightGray;
						razigrSWErect[1].TextScale = 0.7;
						evnts = true;
					}
					if ((razigrRectbool && x > Width - 104 && x <= Width - 70) && (y >= Height - 60 && y <= Height - 25)) {
						Erazigrbool = true;
						razigrSWErect[2].Color = System.Drawing.Color.White;
						razigrSWErect[2].TextScale = 0.8;
						evnts = true;
					} else {
						Erazigrbool = false;
						razigrSWErect[2].Color = System.Drawing.Color.LightGray;
						razigrSWErect[2].TextScale = 0.7;
						evnts = true;
					}
					// Each ready button is refreshed only while its flag (gotovo or gotovoAll) is
					// set. The hover colour also requires the button to be visible.
					if (gotovo) {
						if (gotovoRect.PtInside(x, y) && gotovoRect.Visible) gotovoRect.Color = System.Drawing.Color.LightGray;
						else gotovoRect.Color = System.Drawing.Color.Silver;
						evnts = true;
					}
					if (gotovoAll) {
						if (allrasklRect.PtInside(x, y) && allrasklRect.Visible) allrasklRect.Color = System.Drawing.Color.LightGray;
						else allrasklRect.Color = System.Drawing.Color.Silver;
						evnts = true;
					}
				}
			}
		}
	}
}
