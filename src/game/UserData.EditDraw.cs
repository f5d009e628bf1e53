 /*
  * Draws one frame of the edit screen inside a clipped window. phase_ chooses which panels appear,
  * and phaseCnt_ animates them. The top menu, a help bar, the formation grid and the member grid
  * each appear only in certain phases. Phases 9 to 13 are transitions: one panel slides out while
  * phaseCnt_ runs 0 to 4, and another slides in over 4 to 8. The entries of et_cur hold the
  * cursors for the menu, the formation list, the strategy and the member slots. The soccer form
  * replaces the menu grid with an opponent row, a kickoff button and three menu buttons.
  */
 using System.IO;
 using kairo.unity.surface;
 using kairo.unity.ui;
 using kairo.unity.util;
 using main;
 using surface;
 
 namespace game
 {
 	public partial class UserData
 	{
 	    /// <summary>
 	    /// Each panel group below tests phase_ on its own, so a phase listed in several groups
 	    /// draws all of them, in the order menu, help, formations, members.
 	    /// </summary>
 	    public void Draw_edit( Graphics g, bool isSoccerForm )
 	    {			
 		data.TeamData ct_ = apdat_.tData_[gm_.teamId_[ 0 ]];
 		int tx_ = 0, ty_ = 0, tw_ = 0, tn_ = 0;
 			
 		int viewTop = 0;
 		// For the same view top, the soccer-form window is four pixels taller than the game form's
 		// and passes 9 rather than 11. viewTop is reused for the clip below.
 		if( isSoccerForm ){ viewTop = form.SoccerForm.VIEW_Y; apdat_.DrawWindow2( g, 240, 240 - form.SoccerForm.VIEW_Y + 2 + 2, 9, viewTop ); }
 		else{ viewTop = form.GameForm.VIEW_Y; apdat_.DrawWindow2( g, 240, 240 - form.GameForm.VIEW_Y, 11, viewTop ); }
 		// Every panel is clipped to the window interior, 232 wide from x 4 down to y 236. The
 		// matching PopClip is the method's last call, so keep the two paired.
 		g.ClipRect( 4, viewTop, 232, 236 - viewTop, true );
 			
 		// The menu panel is drawn at rest in phase 0 and while sliding during phases 9 to 16.
 		if( phase_ == 0 || phase_ == 9  || phase_ == 10 || phase_ == 11 || phase_ == 12 || phase_ == 13
 										|| phase_ == 14 || phase_ == 15 || phase_ == 16
 		  ){
 			int btnSx = 64, btngapX = 8;//ボタンサイズ横、間隔
 			int btnSy = 20, btngapY = 2;//ボタンサイズ縦、間隔
 			//ボタン
 			
 			if( !isSoccerForm ){
 				//ゲーム形態
 				tx_ = EDIT_POS_MENU[0][0];
 				ty_ = EDIT_POS_MENU[0][1];
 				// Phases 9 and 10 push the menu from its rest row [0] toward row [1] as phaseCnt_
 				// runs 0 to 4. Phases 11 to 13 bring it back while phaseCnt_ runs 4 to 8, after
 				// the other panel has left.
 				if( phase_ == 9 || phase_ == 10 ) ty_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_MENU[0][1], EDIT_POS_MENU[1][1], true );
                 else if( phase_ == 11 || phase_ == 12 || phase_ == 13 )
 				    {
 					  ty_ = GameUtil.RateConvert( phaseCnt_, 4, 8, EDIT_POS_MENU[1][1], EDIT_POS_MENU[0][1], true );
 				    }
 				for( int i = 0; i < MENU_STR.Length; i ++ ){
 					// Buttons flow three per row, each step 72 pixels across and 22 down. For
 					// example, i = 4 lands at tx_ + 72, ty_ + 22.
 					tw_ = tx_ + ( btnSx + btngapX ) * ( i % 3 );
 					tn_ = ty_ + ( btnSy + btngapY ) * ( i / 3 );
 					// Only the button whose index equals et_cur[0] gets the selected look, and
 					// below it the seb[60] cursor sprite.
 					if( i == et_cur[0] ) Draw_editButton( g,  tw_, tn_, btnSx, btnSy,    true, 0, i, true, false );
 					else                 Draw_editButton( g,  tw_, tn_, btnSx, btnSy, false, 0, i, true, false );
                     g.SetColor( form.SubForm.SC_WINDOW_BLACK );
                     form.SubForm.SetFontSize(g, 10);
                     // The label's x is the button's middle. English labels sit one pixel lower.
                     if (Language.English()) g.DrawString(MENU_STR[i], tw_ + btnSx / 2, tn_ + 4 + 1, 2); else g.DrawString(MENU_STR[i], tw_ + btnSx / 2, tn_ + 4, 2);
                     form.SubForm.ResetFontSize(g);
 					// Button 0 gets a new mark when FormationData reports something new, and
 					// button 2 when PlayerData does. The mark receives phaseCnt_.
 					if( i == 0 && data.FormationData.IsExistNew() ) form.SubForm.Draw_newMark( g, tw_ + 20, tn_ - 5, phaseCnt_ );
 					else if( i == 2 && data.PlayerData.IsExistNew() ) form.SubForm.Draw_newMark( g, tw_ + 20, tn_ - 5, phaseCnt_ );
 					if( i == et_cur[0] ) apdat_.resCom2_.seb[60].Draw( g, tw_ - 1, tn_ + 10, apdat_.resCom2_.img ); 
 				}
 			}else{
 				//ｻｯｶｰ形態
 				tx_ = EDIT_POS_MENU_SOC[0][0];
 				ty_ = EDIT_POS_MENU_SOC[0][1];
 				// Phases 14 to 16 slide the soccer menu sideways using the X positions in
 				// EDIT_POS_MENU_ENE: 15 moves it from [0] to [1], 16 moves it back, and 14 holds
 				// it at [1].
 				if( phase_ == 9 || phase_ == 10 ) ty_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_MENU_SOC[0][1], EDIT_POS_MENU_SOC[1][1], true );
 				else if( phase_ == 11 || phase_ == 12 || phase_ == 13 ) ty_ = GameUtil.RateConvert( phaseCnt_, 4, 8, EDIT_POS_MENU_SOC[1][1], EDIT_POS_MENU_SOC[0][1], true );
 				else if( phase_ == 14 ) tx_ = EDIT_POS_MENU_ENE[1][0];
 				else if( phase_ == 15) tx_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_MENU_ENE[0][0], EDIT_POS_MENU_ENE[1][0], true );
 				else if( phase_ == 16) tx_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_MENU_ENE[1][0], EDIT_POS_MENU_ENE[0][0], true );
 				
 				tw_ = tx_ + 26;
 				tn_ = ty_;
 				// Cursor slot 0 is the opponent row, and its selection is a filled 164 by 17 band
 				// rather than a button.
 				if( et_cur[0] == 0 ){
 					g.SetColor( form.SubForm.SC_WINDOW_SELECT );
 					g.FillRect( tw_, tn_ + 2, 82 * 2, 8 + 9 );
 					apdat_.resCom2_.seb[60].Draw( g, tw_ - 1, tn_ + 10, apdat_.resCom2_.img );
 				}
				
 				// The opponent is teamId_[1]. Its name is drawn near the middle of the 164-pixel
 				// row, at tw_ + 81.
 				data.TeamData st_ = apdat_.tData_[gm_.teamId_[ 1 ]];
 				g.SetColor( form.SubForm.SC_WINDOW_BLACK );
 				g.DrawString( st_.name_, tw_ + 81, tn_ + 4, 2 );
 				if( phase_ == 0 ){
					   // Only in phase 0 does a touch arrow bob at the row's right end. phaseCnt_
					   // % 16 / 8 * 4 is 0 for frames 0 to 7 and 4 for frames 8 to 15; for
					   // example, phaseCnt_ 10 gives 4. The arrow is registered differently when
					   // the kickoff button is selected.
					   if(et_cur[0] == 1) surface.GameView.AddTouch(g, 1,    tw_ + 171 + phaseCnt_ % 16 / 8 * 4, tn_ + 10 + 26, apdat_.resCom2_.seb[24], 1, 18);
                       else surface.GameView.AddTouch(g, 26,    tw_ + 171 + phaseCnt_ % 16 / 8 * 4, tn_ + 10 + 26, apdat_.resCom2_.seb[24], 1, 0xC0001, TouchOption.Create().ExtendValues(0x10012));
                   }
                
 				// Cursor slot 1 is the kickoff button, one 26-pixel step below the opponent row.
 				tw_ = tx_ + 26;
 				tn_ = ty_ + 26;
 				
 			
 				if( et_cur[0] == 1 ){
 					Draw_editButton( g,  tw_, tn_, 82 * 2, 21, 	true, 0, 1, true, false );
 					apdat_.resCom2_.seb[60].Draw( g, tw_ - 1, tn_ + 10, apdat_.resCom2_.img );
 				}else{
 					Draw_editButton( g,  tw_, tn_, 82 * 2, 21, 	false, 0, 1, true, false );
 				}
				
 			
 				g.SetColor( kairo.unity.ui.Graphics.GetColorOfRGB( 0, 60, 183 ) );
 									
 					// The label reads first-half or second-half kickoff according to gm_.halfTime,
 					// matching the help text shown for et_cur[0] == 1.
 					if( !gm_.halfTime ){
 					g.DrawString( "前半キックオフ", tw_ + 81, tn_ + 4, 2 );
 				}else{
 					g.DrawString( "後半キックオフ", tw_ + 81, tn_ + 4, 2 );
 				}
 			
 				
  				
 				apdat_.DrawSeb( g, tw_ + 19, tn_ + 16, apdat_.resCom2_.seb[0], apdat_.resCom2_.img[2], 0 );
 				apdat_.DrawSeb( g, tw_ + 144, tn_ + 16, apdat_.resCom2_.seb[0], apdat_.resCom2_.img[2], 0 );
 				
 				
 				// The third row, 52 below ty_, holds three menu buttons whose cursor slots are i +
 				// 2. Labels and new marks use the unshifted i, so et_cur[0] 3 selects MENU_STR[1].
 				tn_ = ty_ + 52;
 				for( int i = 0; i < 3; i ++ ){
 					tw_ = tx_ + ( btnSx + btngapX ) * ( i % 3 );
 				
 					if( i + 2 == et_cur[0] ) Draw_editButton( g,  tw_, tn_, btnSx, btnSy,    true, 0, i + 2, true, false );
 					else                     Draw_editButton( g,  tw_, tn_, btnSx, btnSy, false, 0, i + 2, true, false );
 				
 					g.SetColor( form.SubForm.SC_WINDOW_BLACK );
                     form.SubForm.SetFontSize(g, 10);
                     if (Language.English()) g.DrawString(MENU_STR[i], tw_ + btnSx / 2, tn_ + 4 + 1, 2); else g.DrawString(MENU_STR[i], tw_ + btnSx / 2, tn_ + 4, 2);
                     form.SubForm.ResetFontSize(g);
                   
                   
 					if( i == 0 && data.FormationData.IsExistNew() ) form.SubForm.Draw_newMark( g, tw_ + 20, tn_ - 5, phaseCnt_ );
 					else if( i == 2 && data.PlayerData.IsExistNew() ) form.SubForm.Draw_newMark( g, tw_ + 20, tn_ - 5, phaseCnt_ );
 				
 					if( i + 2 == et_cur[0] ) apdat_.resCom2_.seb[60].Draw( g, tw_ - 1, tn_ + 10, apdat_.resCom2_.img );	 
 				}			
 			}
 			// Phase 14 registers an extra touch entry while the menu is held at its sideways
 			// position.
 			if( phase_ == 14 ){
 				surface.GameView.AddTouch( 2, TouchOption.Create(2) );
 			}
 		}
 			
 		//ヘルプ
 		if( phase_ == 0 || phase_ == 1 || phase_ == 9 || phase_ == 10 || phase_ == 11 || phase_ == 12 || phase_ == 13
 		 || phase_ == 2 || phase_ == 3 || phase_ == 4 || phase_ == 5 || phase_ == 14 || phase_ == 16 || phase_ == 15 ){
 			// In the game form the help bar sits at EDIT_POS_TOPHELP_F row [0] beside the menu,
 			// and at row [1] in phases 1 to 5. The _M rows give its path when the member panel
 			// slides in (10) or out (13).
 			if( !isSoccerForm ){
 				tx_ = EDIT_POS_TOPHELP_F[0][0];
 				ty_ = EDIT_POS_TOPHELP_F[0][1];
 				if( phase_ == 1 || phase_ == 2 || phase_ == 3 || phase_ == 4 || phase_ == 5 ){
 					tx_ = EDIT_POS_TOPHELP_F[1][0];
 					ty_ = EDIT_POS_TOPHELP_F[1][1];
 				}
 				else if( phase_ == 9 ) ty_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_TOPHELP_F[0][1], EDIT_POS_TOPHELP_F[1][1], true );
 				else if( phase_ == 11 || phase_ == 12 ) ty_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_TOPHELP_F[1][1], EDIT_POS_TOPHELP_F[0][1], true );
 				else if( phase_ == 10 ) ty_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_TOPHELP_M[0][1], EDIT_POS_TOPHELP_M[1][1], true );
 				else if( phase_ == 13 ) ty_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_TOPHELP_M[1][1], EDIT_POS_TOPHELP_M[0][1], true );
 			}else{
 				// In the soccer form the help bar stays at F row [1], except while moving to and
 				// from the member position in phases 10 and 13.
 				tx_ = EDIT_POS_TOPHELP_F[1][0];
 				ty_ = EDIT_POS_TOPHELP_F[1][1];
 				if( phase_ == 10 ) ty_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_TOPHELP_F[1][1], EDIT_POS_TOPHELP_M[1][1], true );
 				else if( phase_ == 13 ) ty_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_TOPHELP_M[1][1], EDIT_POS_TOPHELP_F[1][1], true );
 			}
 			// The box runs from 11 above ty_ to 11 below it and is 213 wide, with the icon at its
 			// left and text starting at tx_ + 28.
 			apdat_.DrawBox( g, tx_ - 2, ty_ - 11, tx_ - 2 + 213, ty_ - 11 + 22 );
 			g.DrawImage( apdat_.resCom2_.img[172], tx_ + 5, ty_, 0, 0, 16, 21 );
 			g.SetColor( form.SubForm.SC_WINDOW_BLACK );
 			// Sub-panel phases override the menu help. Phases 5 and 12 describe the strategy at
 			// et_cur[4], phase 1 explains the selected formation, phase 2 asks for a source, and
 			// phases 3 and 4 ask for a destination.
 			if( phase_ == 1 || phase_ == 2 || phase_ == 3 || phase_ == 4 || phase_ == 5 || phase_ == 12 ){
 				if( phase_ == 5 || phase_ == 12 ){
 					string help_ = string.Empty;
 					// 0 is the balanced text and 1 the slightly attacking one. Any other et_cur[4]
 					// falls to the deeper defensive text.
 					if( et_cur[4] == 0 ) help_ = "ﾊﾞﾗﾝｽ重視で試合に臨みます。";
 					else if( et_cur[4] == 1 ) help_ = "攻める意識がやや高くなります。";
 					else help_ = "下がり目でﾃﾞｨﾌｪﾝｽします。";
 					g.DrawString2( help_, tx_ + 28, ty_ + 6 );
 				}else if( phase_ == 1 ){
 					// When BitUtil.Check(flag_, 2) holds, a hint about editing with the left soft
 					// key replaces the formation's own explanation.
 					data.FormationData fd_ = (data.FormationData)editTest_formation.ElementAt( et_cur[1] );
 					if( BitUtil.Check( fd_.flag_, 2 ) ) g.DrawString2( "左ｿﾌﾄｷｰで編集できます。", tx_ + 28, ty_ + 6 );
 					else g.DrawString2( fd_.explain_, tx_ + 28, ty_ + 6 );
 				}else if( phase_ == 2 ){
 					g.DrawString2( "移動元を選択してください。", tx_ + 28, ty_ + 6 );
 				}else{
 					g.DrawString2( "移動先を選択してください。", tx_ + 28, ty_ + 6 );
 				}
 			}else if( !isSoccerForm ){
 				// The game form indexes HELP_STR straight by the menu cursor. The soccer form
 				// subtracts 2 further down, because its first two cursor slots are the opponent
 				// row and kickoff.
 				g.DrawString2( HELP_STR[et_cur[0]], tx_ + 28, ty_ + 6 );
 			}else if( phase_ == 14 || phase_ == 16 || phase_ == 15 ){
 				// Phases 14 to 16 and a cursor on the opponent row both show the opponent-info
 				// text.
 				g.DrawString2( "相手ﾁｰﾑの情報です。", tx_ + 28, ty_ + 6 );
 			}else if( et_cur[0] == 0 ){
 				g.DrawString2( "相手ﾁｰﾑの情報です。", tx_ + 28, ty_ + 6 );
 			}else if( et_cur[0] == 1 ){
 				if( !gm_.halfTime ) g.DrawString2( "試合開始です!", tx_ + 28, ty_ + 6 );
 				else g.DrawString2( "後半キックオフです!", tx_ + 28, ty_ + 6 );
 			}else{
 				g.DrawString2( HELP_STR[et_cur[0] - 2], tx_ + 28, ty_ + 6 );
 			}
 		}
 			
 		//フォーメーション
 		if( phase_ == 1 || phase_ == 9 || phase_ == 11 || phase_ == 12 || phase_ == 2 || phase_ == 3 || phase_ == 4 || phase_ == 5 ){
 			// The formation grid uses smaller 60 by 18 buttons, stepping 64 across and 20 down.
 			int fBtnSx = 60, fBtngapX = 4;
 			int fBtnSy = 18, fBtngapY = 2;
 			tx_ = EDIT_POS_MENU_F[0][0];
 			ty_ = EDIT_POS_MENU_F[0][1];
 			// Phase 9 slides the grid in from row [1] as phaseCnt_ runs 4 to 8, after the menu has
 			// left. Phases 11 and 12 slide it out over 0 to 4.
 			if( phase_ == 9 ) ty_ = GameUtil.RateConvert( phaseCnt_, 4, 8, EDIT_POS_MENU_F[1][1], EDIT_POS_MENU_F[0][1], true );
 			else if( phase_ == 11 || phase_ == 12 ) ty_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_MENU_F[0][1], EDIT_POS_MENU_F[1][1], true );
 			// Buttons are drawn active only in phase 1. In phases 2 to 5 the grid stays visible
 			// behind the current step.
 			bool isActive = ( phase_ == 1 );
 			// At most nine formations show, starting at row scrollValue_. With scrollValue_ 2 the
 			// loop starts at i = 6 as pos 0 and stops when pos reaches 9, at i = 15.
 			for( int i = scrollValue_ * 3; i < editTest_formation.Size(); i ++ ){
 				int pos = i - scrollValue_ * 3;
 				if( pos / 3 >= 3 ) break;
 				data.FormationData fd_ = (data.FormationData)editTest_formation.ElementAt( i );
 				tw_ = tx_ + ( fBtnSx + fBtngapX ) * ( pos % 3 );
 				tn_ = ty_ + ( fBtnSy + fBtngapY ) * ( pos / 3 );
 				if( i == et_cur[1] ) Draw_editButton( g, tw_, tn_, fBtnSx, fBtnSy,  true, 1, i, isActive, true );
 				else                 Draw_editButton( g, tw_, tn_, fBtnSx, fBtnSy, false, 1, i, isActive, true );
 				g.SetColor( form.SubForm.SC_WINDOW_BLACK );
 				g.DrawString( fd_.name_, tw_ + fBtnSx / 2, tn_ + 4, 2 );
 				if( fd_.IsNew() ) form.SubForm.Draw_newMark( g, tw_ + 20, tn_ - 5, phaseCnt_ );
 				if( i == et_cur[1] ){
 					// Outside phase 1 the cursor sprite goes through DrawSeb with img[70] instead
 					// of the normal image set.
 					if( phase_ == 2 || phase_ == 3 || phase_ == 4 || phase_ == 5 ) apdat_.DrawSeb( g, tw_ - 4, tn_ + 9, apdat_.resCom2_.seb[60], apdat_.resCom2_.img[70], 0 );
 					else apdat_.resCom2_.seb[60].Draw( g, tw_ - 4, tn_ + 9, apdat_.resCom2_.img );
 				}
 			}
 			if( phase_ == 1 ){
 				// The row count rounds up: 10 formations give (10 + 2) / 3 = 4 rows, of which 3
 				// are visible.
 				apdat_.DrawVerticalScroll3( g, 221, ty_, 3, 59, scrollValue_, ( editTest_formation.Size() + 2 ) / 3, 3 );
 			}
 		}
 			
 		//メンバー
 		if( phase_ == 6 || phase_ == 7 || phase_ == 8 || phase_ == 10 || phase_ == 13 ){
 			// The member panel draws one column per entry of editTest_team, each a Vector of int[]
 			// slots, under a category header taken from the same index of editTest_category.
 			tx_ = EDIT_POS_MENU_M[0][0];
 			ty_ = EDIT_POS_MENU_M[0][1];
 			// Phase 10 slides the members in as phaseCnt_ runs 4 to 8, and phase 13 slides them
 			// out over 0 to 4.
 			if( phase_ == 10 ) ty_ = GameUtil.RateConvert( phaseCnt_, 4, 8, EDIT_POS_MENU_M[1][1], EDIT_POS_MENU_M[0][1], true );
 			else if( phase_ == 13 ) ty_ = GameUtil.RateConvert( phaseCnt_, 0, 4, EDIT_POS_MENU_M[0][1], EDIT_POS_MENU_M[1][1], true );
 			int memSy = 18, memGapY = 0;
 			int category = 0, barW = 0;
 			for( int col = 0; col < editTest_team.Length; col ++ ){
 				// Column centres run from half a column share inside tx_ to half a share inside
 				// tx_ + EDIT_MEM_W. For example, four columns of a 200-wide panel put column 0 at
 				// tx_ + 25 and column 3 at tx_ + 175.
 				int centerX = GameUtil.RateConvert( col, 0, editTest_team.Length - 1, tx_ + EDIT_MEM_W / editTest_team.Length / 2, tx_ + EDIT_MEM_W - EDIT_MEM_W / editTest_team.Length / 2, true );
 				java.util.Vector rows = editTest_team[col];
 				category = ((java.lang.JInteger)editTest_category.ElementAt( col )).IntValue();
 				apdat_.DrawSeb( g, centerX - 12, ty_ + 3, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[51], category );
 				// Each slot is two pixels narrower than its column share, leaving a gap between
 				// columns.
 				int memSx = EDIT_MEM_W / editTest_team.Length - 2;
 				for( int row = 0; row < rows.Size(); row ++ ){
 					int[] slot = (int[])rows.ElementAt( row );
 					tw_ = centerX - memSx / 2;
 					// Rows start one 18-pixel step below ty_, less 2, which leaves the first step
 					// for the category header.
 					tn_ = ty_ + ( memSy + memGapY ) * ( row + 1 ) - 2;
 					// slot[2] indexes memberPDataist_, and -1 marks an empty slot. An empty slot
 					// draws no button but can still carry the source mark and cursor below.
 					if( slot[2] != -1 ){
 						int pIdx = slot[2];
 						if( phase_ == 8 ){
 							// Phase 8 previews the swap by drawing the source and destination
 							// players exchanged. et_cur[5] and et_cur[6] pack column * 10 + row,
 							// so 21 means column 2, row 1.
 							int[] src = (int[])editTest_team[et_cur[5] / 10].ElementAt( et_cur[5] % 10 );
 							int[] dst = (int[])editTest_team[et_cur[6] / 10].ElementAt( et_cur[6] % 10 );
 							if( pIdx == src[2] ) pIdx = dst[2];
 							else if( pIdx == dst[2] ) pIdx = src[2];
 						}
 						data.PlayerData pd_ = (data.PlayerData)memberPDataist_.ElementAt( pIdx );
 						// Mode 0 shows names on buttons. Modes 1 to 4 draw a strip with a clipped
 						// face plus physical bars, a position rank, the level or the salary.
 						if( editMemDispMode == 0 ){
 							// The slot under the active cursor is drawn selected: et_cur[5] in
 							// phase 6, et_cur[6] in phase 7.
 							if( phase_ == 6 && col == et_cur[5] / 10 && row == et_cur[5] % 10 ){
 								Draw_editButton( g, tw_, tn_, memSx, memSy, true, 5, col * 10 + row, true, false );
 							}else if( phase_ == 7 && col == et_cur[6] / 10 && row == et_cur[6] % 10 ){
 								Draw_editButton( g, tw_, tn_, memSx, memSy, true, 6, col * 10 + row, true, false );
 							}else{
 								int curKind = 5;
 								if( phase_ == 7 ) curKind = 6;
 								Draw_editButton( g, tw_, tn_, memSx, memSy, false, curKind, col * 10 + row, true, false );
 							}
 							g.SetColor( form.SubForm.SC_WINDOW_BLACK );
 							if( Language.Japanese() ){
 								g.DrawString( pd_.name_, tw_ + memSx / 2, tn_ + 3, 2 );
 							}else{
 								// Non-Japanese names use size 10 with four columns and size 8
 								// otherwise, each smaller size drawn one pixel lower.
 								if( editTest_team.Length == 4 ){
 									form.SubForm.SetFontSize( g, 10 );
 									g.DrawString( pd_.name_, tw_ + memSx / 2, tn_ + 3 + 1, 2 );
 								}else{
 									form.SubForm.SetFontSize( g, 8 );
 									g.DrawString( pd_.name_, tw_ + memSx / 2, tn_ + 3 + 1 + 1, 2 );
 								}
 								form.SubForm.ResetFontSize( g );
 							}
 						}else if( editMemDispMode == 1 ){
 							if( editTest_team.Length == 4 ) g.DrawImage( apdat_.resCom2_.img[127], tw_, tn_, 0, 0, 51, 18 );
 							else g.DrawImage( apdat_.resCom2_.img[127], tw_, tn_, 51, 0, 40, 18 );
 							// The face is clipped to a 13 by 17 box at the slot's left, and that
 							// clip is popped right after, so the bars to its right fall under the
 							// window clip alone.
 							g.ClipRect( tw_, tn_, 13, 17, true );
 							SetDispPlayerData( 0, selectUniform_, pd_.faceImg_, 0, 1, pd_.role_, 0 );
 							DrawDispPlayer( g, tw_ + 7, tn_ + 16 + 5 );
 							g.PopClip();
 							// The keeper column (category 0) gets a single bar from paramPhysical_[4].
 							// Every other column gets four thin bars, one for each of
 							// paramPhysical_[0..3].
 							if( category == 0 ){
 								// Bar width scales the stat into the memSx - 11 pixels right of
 								// the face. Four-column layouts take bar graphics from x 13 of
 								// img[127], and narrower ones from x 64.
 								barW = data.PlayerData.GetPhyParamBarW( pd_.paramPhysical_[4], memSx - 11 );
 								if( editTest_team.Length == 4 ) g.DrawImage( apdat_.resCom2_.img[127], tw_ + 13, tn_ + 1 + 5, 13, 52, barW, 6 );
 								else g.DrawImage( apdat_.resCom2_.img[127], tw_ + 13, tn_ + 1 + 5, 64, 52, barW, 6 );
 							}else{
 								barW = 0;
 								for( int k = 0; k < 4; k ++ ){
 									barW = data.PlayerData.GetPhyParamBarW( pd_.paramPhysical_[k], memSx - 11 );
 									if( editTest_team.Length == 4 ) g.DrawImage( apdat_.resCom2_.img[127], tw_ + 13, tn_ + 1 + k * 4, 13, 36 + k * 4, barW, 4 );
 									else g.DrawImage( apdat_.resCom2_.img[127], tw_ + 13, tn_ + 1 + k * 4, 64, 36 + k * 4, barW, 4 );
 								}
 							}
 						}else if( editMemDispMode == 2 ){
 							if( editTest_team.Length == 4 ) g.DrawImage( apdat_.resCom2_.img[127], tw_, tn_, 0, 18, 51, 18 );
 							else if( Language.English() ) g.DrawImage( apdat_.resCom2_.img[127], tw_, tn_, 51, 18, 40, 18 );
 							else g.DrawImage( apdat_.resCom2_.img[127], tw_, tn_, 51, 18, 51, 18 );
 							g.ClipRect( tw_, tn_, 13, 17, true );
 							SetDispPlayerData( 0, selectUniform_, pd_.faceImg_, 0, 1, pd_.role_, 0 );
 							DrawDispPlayer( g, tw_ + 7, tn_ + 16 + 5 );
 							g.PopClip();
 							g.SetColor( kairo.unity.ui.Graphics.GetColorOfRGB( 208, 237, 246 ) );
 							form.SubForm.SetFontSize( g, 8 );
 							if( Language.English() ) g.DrawString( data.PlayerData.POSITION_NAME[category], tw_ + 13 + 2, tn_ + 3 + 2 );
 							else g.DrawString( data.PlayerData.POSITION_NAME[category], tw_ + 13 + 2, tn_ + 3 );
 							form.SubForm.ResetFontSize( g );
 							// The player's rank for this column's category picks the seb[65] frame
 							// drawn at the slot's right end.
 							int rank = data.PlayerData.GetPositionRank( category, pd_ );
 							if( editTest_team.Length == 4 ) apdat_.DrawSeb( g, tw_ + memSx - 8 - 6, tn_ + 15, apdat_.resCom2_.seb[65], apdat_.resCom2_.img[75], rank );
 							else apdat_.DrawSeb( g, tw_ + memSx - 8, tn_ + 15, apdat_.resCom2_.seb[65], apdat_.resCom2_.img[75], rank );
 						}else if( editMemDispMode == 3 ){
 							if( editTest_team.Length == 4 ) g.DrawImage( apdat_.resCom2_.img[127], tw_, tn_, 0, 18, 51, 18 );
 							else if( Language.English() ) g.DrawImage( apdat_.resCom2_.img[127], tw_, tn_, 51, 18, 40, 18 );
 							else g.DrawImage( apdat_.resCom2_.img[127], tw_, tn_, 51, 18, 51, 18 );
 							g.ClipRect( tw_, tn_, 13, 17, true );
 							SetDispPlayerData( 0, selectUniform_, pd_.faceImg_, 0, 1, pd_.role_, 0 );
 							DrawDispPlayer( g, tw_ + 7, tn_ + 16 + 5 );
 							g.PopClip();
 							g.SetColor( kairo.unity.ui.Graphics.GetColorOfRGB( 208, 237, 246 ) );
 							// The Lv tag follows the face, and the level number is placed against
 							// the slot's right edge with offsets that depend on column count and
 							// language.
 							if( editTest_team.Length == 4 ){
 								g.DrawString( "Lv", tw_ + 13 + 2 + 2, tn_ + 3 );
 								g.DrawString( pd_.lv_ + "", tw_ + memSx - 1 - 3, tn_ + 3, 4 );
 							}else{
 								if( Language.English() ) g.DrawString( "Lv", tw_ + 13 + 2 - 2, tn_ + 3 );
 								else g.DrawString( "Lv", tw_ + 13 + 2, tn_ + 3 );
 								g.DrawString( pd_.lv_ + "", tw_ + memSx - 1, tn_ + 3, 4 );
 							}
 						}else if( editMemDispMode == 4 ){
 							// Salary mode draws a plain unselected button, passing false for both
 							// flags, behind the amount.
 							Draw_editButton( g, tw_, tn_, memSx, memSy, false, 0, row, false, false );
 							int salary = pd_.GetSallay();
 							if( editTest_team.Length == 4 ){
 								if( Language.Japanese() ){
 									apdat_.DrawNumImage( g, 78, salary, tw_ + memSx - 2 - 9 - 2, tn_ + 4, 0, 4 );
 									apdat_.DrawSeb( g, tw_ + memSx - 2 - 9 + 1 - 2, tn_ + 4, apdat_.resCom2_.seb[78], apdat_.resCom2_.img[105], 17 );
 								}else{
 									// Outside Japanese, sysSave_.ints[14] == 1 picks the money
 									// format. When it is not set, the amount moves one pixel
 									// right, and amounts of 1000 or more use DrawMoney3.
 									bool flagOn = main.AppData.GetInstance().sysSave_.ints[14] == 1;
 									int offX = 0;
 									if( !flagOn ) offX = 1;
 									if( salary >= 1000 && !flagOn ) apdat_.DrawMoney3( g, 78, salary, tw_ + memSx - 2 - 9 - 2 + 10 + offX, tn_ + 4, 0, 0, 4 );
 									else apdat_.DrawMoney( g, 78, salary, tw_ + memSx - 2 - 9 - 2 + 10 + offX, tn_ + 4, 0, 0, 4 );
 								}
 							}else if( Language.Japanese() ){
 								apdat_.DrawNumImage( g, 78, salary, tw_ + memSx - 2 - 2, tn_ + 4, 0, 4 );
 							}else{
 								// With more than four columns, a set flag uses one position.
 								// Otherwise amounts of 1000 or more sit two pixels further right
 								// than smaller ones.
 								bool flagOn = main.AppData.GetInstance().sysSave_.ints[14] == 1;
 								if( flagOn ) apdat_.DrawMoney2( g, 78, salary, tw_ + memSx - 2 - 2 + 2, tn_ + 4, 0, 0, 4 );
 								else if( salary >= 1000 ) apdat_.DrawMoney2( g, 78, salary, tw_ + memSx - 2 - 2 - 8 + 5, tn_ + 4, -1, 0, 4 );
 								else apdat_.DrawMoney2( g, 78, salary, tw_ + memSx - 2 - 2 - 8 + 3, tn_ + 4, -1, 0, 4 );
 							}
 						}
 						// Modes 1 to 4 register a touch area over the slot. Phase 7 uses base
 						// 0x120000 and every other phase 0x110000, ORed with column * 10 + row;
 						// for example, column 2, row 3 in phase 6 gives 0x110017.
 						if( editMemDispMode == 1 || editMemDispMode == 2 || editMemDispMode == 3 || editMemDispMode == 4 ){
 							int touchId = 0x110000;
 							if( phase_ == 7 ) touchId = 0x120000;
 							surface.GameView.AddTouch( g, 23, tw_, tn_, memSx, memSy, touchId | col * 10 + row );
 						}
 					}
 					// In phase 7 the chosen source slot keeps a rectangle animated by phaseCnt_
 					// while the cursor picks the destination, even on an empty slot.
 					if( phase_ == 7 && col == et_cur[5] / 10 && row == et_cur[5] % 10 ){
 						Draw_colorRect( g, tw_, tn_, phaseCnt_, memSx - 1, memSy - 1 );
 					}
 					// The cursor sprite follows et_cur[5] in phase 6 and et_cur[6] in phase 7.
 					// Phase 8 draws no member cursor.
 					if( phase_ == 6 && col == et_cur[5] / 10 && row == et_cur[5] % 10 ){
 						apdat_.resCom2_.seb[60].Draw( g, tw_ - 3, tn_ + 9, apdat_.resCom2_.img );
 					}else if( phase_ == 7 && col == et_cur[6] / 10 && row == et_cur[6] % 10 ){
 						apdat_.resCom2_.seb[60].Draw( g, tw_ - 3, tn_ + 9, apdat_.resCom2_.img );
 					}
 				}
 			}
 		}
 			
 		// Pops the window clip pushed near the top. Each inner face clip was already popped inside
 		// its slot.
 		g.PopClip();
 	    }
     }
 }
