/*
 * Runs the costume picker, a horizontal carousel of nine CostumePreview cards that slides under
 * drag, snaps a card onto x = 0 and shows that card's name and unlock state. The constructor lays
 * the cards out from the moon's current costume and the per-costume statuses in cLocked.
 * RevealMenuPt1, RevelMenuPt2 and PopIn then animate the panel in, and only at the end turn on
 * touch and the per-frame UpdateLoop. Touch handlers and Decelerate move the cards through
 * SlideCostumesByXDist, which rescales them and calls DisplayInfoForCostume when a new card
 * reaches the centre. A tap on the play button or the centred card ends in SelectionMade,
 * BackPressed cancels, and both go through RemoveMenu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CostumeSelector : FContainer, FCapturedTouchableInterface, FSingleTouchableInterface {
	
	/// <summary>
	/// Vertical offset of the backdrop from this container's origin; the title and OK button are
	/// placed relative to it.
	/// </summary>
	const float YOFFSET = 20.0f;
	
	GamePlay sharedGamePlay;
	
	float screenWidth;
	float screenHeight;
	/// <summary>
	/// Unlock override read by the constructor and DisplayInfoForCostume: 0 uses cLocked as stored,
	/// 1 treats every costume as unlocked, 2 (set by ShowTime) shows locked ones as newly unlocked.
	/// </summary>
	int unshackled;
	
	int hTally;
	int wTally;
	
	/// <summary>
	/// False while the centred costume is locked; the play button and a tap on the centred card
	/// then only play an error sound.
	/// </summary>
	bool validSelection = true;
	
	bool isTouching = false;
	FSprite curtain;
	
	Vector2 menuBGSize;
	GUIPanel backdrop;
	FLabel costumesTitleBase;
	FLabel costumesTitle;
	
	MyButton okButton;
	
	/// <summary>
	/// Drag tracking: the last touch position and the summed absolute x movement of the current
	/// touch, which HandleSingleTouchEnded compares with 6 to tell a tap from a drag.
	/// </summary>
	Vector2 lastTouchPos;
	float totalXMovement;
	float halfWidth;
	
	GamePlay.costumeTypes currentCostume;
	/// <summary>
	/// Indices of the rightmost and leftmost cards with status 2; 0 also stands for none found.
	/// </summary>
	int rightmostNewCostume;
	int leftmostNewCostume;
	
	CostumePreview cost0;
	CostumePreview cost1;
	CostumePreview cost2;
	CostumePreview cost3;
	CostumePreview cost4;
	CostumePreview cost5;
	CostumePreview cost6;
	CostumePreview cost7;
	CostumePreview cost8;
	
	/// <summary>
	/// Limits for the end cards: the last card cannot slide left of x = -30 and the first cannot
	/// slide right of x = 30, so either end card can reach the centre but go no more than 30 past
	/// it.
	/// </summary>
	float slideLowerLimit;
	float slideUpperLimit;
	/// <summary>
	/// Tap area around the centred card, in this container's coordinates.
	/// </summary>
	Rect moonBoundingBox;
	
	float yPos;
	float yOffset;
	CostumePreview[] cList;
	
	FSprite newArrowLeft;
	FSprite newArrowRight;
	
	FLabel costumeName;
	FLabel unlockInfo;
	float unlockInfoYPos;
	
	/// <summary>
	/// Release animation state: while decelerateActive, UpdateLoop slides the cards by xVel each
	/// frame, and minAutoSpeed is the floor below which Decelerate stops slowing xVel.
	/// </summary>
	bool decelerateActive = false;
	float xVel = 0;
	float minAutoSpeed = 5.0f;
	
	/// <summary>
	/// Index of the costume whose labels are shown, so SlideCostumesByXDist refreshes them only
	/// when a different card reaches the centre.
	/// </summary>
	int currentInfoCostumeID;
	
	GoTweenConfig fadeIn;
	
	/// <summary>
	/// Per-costume status by card index as the code reads it: 0 locked, 1 unlocked, 2 newly
	/// unlocked.
	/// </summary>
	List<int> cLocked;
	
	public CostumeSelector () {
		screenWidth = Futile.screen.width;
		screenHeight = Futile.screen.height;
		halfWidth = screenWidth * 0.5f;
		
		unshackled = 0;
		
		sharedGamePlay = GamePlay.sharedGamePlay;
		
		hTally = sharedGamePlay.AccessMoon().hitTally;
		wTally = sharedGamePlay.AccessMoon().winTally;
		slideLowerLimit = -30;
		slideUpperLimit = 30;
		currentCostume = sharedGamePlay.AccessMoon().costumeType;
		
		fadeIn = new GoTweenConfig().fAlpha(1);

//Curtain------------------------------------------------------
		
		curtain = new FSprite (Futile.whiteElement);
		// Covers the screen with 8 extra points so no edge shows; it starts transparent and
		// RevealMenuPt1 fades it to 0.9.
		curtain.color = GamePlay.bgColor;
		curtain.alpha = 0;
		curtain.width = screenWidth + 8.0f;
		curtain.height = screenHeight + 8.0f;
		
		AddChild(curtain);

//MenuBG-------------------------------------------------------

		menuBGSize = new Vector2(screenWidth * 1.25f, 260.0f);
		backdrop = new GUIPanel(menuBGSize, GamePlay.colRedTextBase, new Color(0.196f, 0.157f, 0.549f, 0.471f), false);
		backdrop.y = YOFFSET;
		// Starts flattened; RevealMenuPt1 tweens scaleY to 1 so the panel opens vertically.
		backdrop.scaleY = 0;
		
		AddChild(backdrop);
		
		costumesTitleBase = new FLabel("HeaderFontBase", "COSTUMES");
		costumesTitleBase.y = YOFFSET + menuBGSize.y * 0.6f;
		costumesTitleBase.color = GamePlay.colRedTextBase;
		costumesTitleBase.alpha = 0;
		
		costumesTitle = new FLabel("HeaderFontTop", "COSTUMES");
		costumesTitle.color = GamePlay.colRedTextTop;
		costumesTitle.shader = FShader.Additive;
		costumesTitle.alpha = 0;
		costumesTitle.y = costumesTitleBase.y + costumesTitleBase.textRect.height * 0.03f;
				
		okButton = new MyButton("symbolPlay", GamePlay.colButtonRed, 0.75f);
		okButton.y = YOFFSET - menuBGSize.y * 0.5f;
		okButton.isVisible = false;

		cLocked = GamePlay.sharedGamePlay.GetArray();
//CARDS---------------------------------------------------------
		
		cost0 = new CostumePreview(GamePlay.costumeTypes.noCostume);
		cost1 = new CostumePreview(GamePlay.costumeTypes.villain);
		cost2 = new CostumePreview(GamePlay.costumeTypes.cat);
		cost3 = new CostumePreview(GamePlay.costumeTypes.king);
		cost4 = new CostumePreview(GamePlay.costumeTypes.hilda);
		cost5 = new CostumePreview(GamePlay.costumeTypes.wolf);
		cost6 = new CostumePreview(GamePlay.costumeTypes.bat);
		cost7 = new CostumePreview(GamePlay.costumeTypes.cool);
		cost8 = new CostumePreview(GamePlay.costumeTypes.monster);
		
		float xOffset = 120.0f;
		
		AddChild(cost0);
		AddChild(cost1);
		AddChild(cost2);
		AddChild(cost3);
		AddChild(cost4);
		AddChild(cost5);
		AddChild(cost6);
		AddChild(cost7);
		AddChild(cost8);
		
		cost0.tag = 0;
		cost1.tag = 1;
		cost2.tag = 2;
		cost3.tag = 3;
		cost4.tag = 4;
		cost5.tag = 5;
		cost6.tag = 6;
		cost7.tag = 7;
		cost8.tag = 8;
		
		cList = new CostumePreview[] { cost0, cost1, cost2, cost3, cost4, cost5, cost6, cost7, cost8 };
		
		yPos = -26;
		yOffset = 46;
		
		float boxSize = 50;
		float boxWidth = 100;
		
		// Rect is built from its left and bottom edges: x from -50, y from 46 * 1.2 - 50 - 26 =
		// -20.8, 100 wide and tall, so it surrounds the centred card drawn at scale 1.2.
		moonBoundingBox = new Rect(-boxSize, yOffset * 1.2f - boxSize + yPos, boxWidth, boxWidth);
		rightmostNewCostume = 0;
		leftmostNewCostume = 0;
		
		// Cards are 120 apart and shifted so the current costume sits at x = 0; for costume 3 the
		// cards run from -360 to 600.
		float pos = -((int) currentCostume) * xOffset;
		
		for (int i = 0; i < cList.Length; i++) {
			CostumePreview costCard = cList[i];
			costCard.x = pos;
			pos += xOffset;
			
			if (i != (int) currentCostume) {
				costCard.scale = 0.8f;
				
				int costStatus;
				
				// Any non-zero override shows every card as unlocked here.
				if (unshackled != 0) {
					costStatus = 1;
				} else {
					costStatus = cLocked[i];
				}
				
				// Locked cards are drawn at brightness 0; card 0 is lit whatever its status.
				if (i > 0 && costStatus == 0) {
					costCard.brightness = 0;
				} else {
					costCard.brightness = 0.67f;
					if (costStatus == 2) {
						rightmostNewCostume = i;
						// Cards are visited left to right, so the first status-2 card found is the
						// leftmost and the last is the rightmost.
						if (leftmostNewCostume == 0) {
							leftmostNewCostume = i;
						}
						if (i != 0) {
							costCard.ActivateNewIndicator();
						}
					}
				}
				
				
			} else {
				costCard.brightness = 1;
				costCard.scale = 1.2f;
				costCard.sortZ = 2;
				shouldSortByZ = true;
			}
			// Bigger cards sit higher: scale 1.2 gives y = 29.2 and scale 0.8 gives y = 10.8.
			// Cards stay hidden until PopIn.
			costCard.y = yPos + yOffset * costCard.scale;
			costCard.isVisible = false;
		}
		
//LABELS--------------------------------------------------------
		
		costumeName = new FLabel("HeaderFontTop", "NO COSTUME");
		costumeName.scale = 0.75f;
		costumeName.y = backdrop.y + menuBGSize.y * 0.5f - costumeName.textRect.height * 0.5f;
		costumeName.alpha = 0;
		
		AddChild(costumeName);
		
		unlockInfo = new FLabel("SmallFontTop", " \n ");
		// Rest position of the unlock text and the base of its bouncing tween;
		// DisplayInfoForCostume resets it here each time.
		unlockInfoYPos = backdrop.y - menuBGSize.y * 0.5f + unlockInfo.textRect.height * 1.3f;
		
		unlockInfo.alpha = 0;
		
		AddChild(unlockInfo);

		AddChild(costumesTitleBase);
		AddChild(costumesTitle);
	
//ARROWS--------------------------------------------------------
		
		newArrowRight = new FSprite("leftTextArrow");
		newArrowRight.flipX = true;
		// The flipped sprite points right and, anchored at its right edge, sits two arrow widths
		// in from the screen's right edge; the left arrow mirrors its x.
		newArrowRight.x = halfWidth - newArrowRight.textureRect.width * 2.0f;
		newArrowRight.y = okButton.y + newArrowRight.textureRect.height * 1.25f;
		
		newArrowRight.anchorX = 1.0f;
		Color arrowColor = new Color(0.686f, 0.686f, 1.0f);
		newArrowRight.color = arrowColor;
		newArrowRight.scale = 0.85f;
		
		newArrowRight.alpha = 0;
		
		AddChild(newArrowRight);
		
		newArrowLeft = new FSprite(newArrowRight.element);
		newArrowLeft.x = -newArrowRight.x;
		newArrowLeft.y = newArrowRight.y;
		
		newArrowLeft.anchorX = 1.0f;
		newArrowLeft.color = arrowColor;
		newArrowLeft.scale = 0.85f;
		
		newArrowLeft.alpha = 0;
		
		AddChild(newArrowLeft);
		
		AddChild(okButton);
		
		float arrowPos = newArrowRight.textureRect.width * 0.75f;
		
		// The right arrow shows only while the rightmost new card lies past the right screen edge;
		// with none found the index is 0 and card 0 is at or left of centre, so it stays hidden.
		// Its tween bobs it 0.75 widths outward until SlideCostumesByXDist or RemoveMenu kills it.
		if (cList[rightmostNewCostume].x > halfWidth) {
			newArrowRight.isVisible = true;
			Go.to(newArrowRight, 0.2f, new GoTweenConfig().fPositionX(newArrowRight.x + arrowPos).setIterations(-1, GoLoopType.PingPong));
		} else {
			newArrowRight.isVisible = false;
		}
		
		// leftmostNewCostume 0 means none, so it is checked before the position.
		if (leftmostNewCostume != 0 && cList[leftmostNewCostume].x < -halfWidth) {
			newArrowLeft.isVisible = true;
			Go.to(newArrowLeft, 0.2f, new GoTweenConfig().fPositionX(newArrowLeft.x - arrowPos).setIterations(-1, GoLoopType.PingPong));
		} else {
			newArrowLeft.isVisible = false;
		}
		
		//--------------------------------------------------------
		
		DisplayInfoForCostume(currentCostume);
		
		RevealMenuPt1();
	}
	
	public void BackPressed() {
		RemoveMenu(true);
	}
	
	void RevealMenuPt1 () {
		
		Go.to(curtain, 0.1f, new GoTweenConfig().fAlpha(0.9f));
		
		Go.to(backdrop, 0.15f, new GoTweenConfig().fScaleY(1));
		// The rest of the reveal waits for the 0.15 s backdrop tween.
		Futile.instance.StartDelayedCallback(RevelMenuPt2, 0.15f);
	}
	
	void RevelMenuPt2 () {
		
		Go.to(costumesTitle, 0.15f, fadeIn);
		Go.to(costumesTitleBase, 0.15f, fadeIn);
		
		okButton.FadeButton(0.15f, true);
		
		PopIn();
	}
	
	/// <summary>
	/// Each card grows from 0 back to the scale the constructor gave it, starting 0.02 s after the
	/// previous one. Touch and the update loop start only here, so no input reaches the carousel
	/// before the backdrop has opened.
	/// </summary>
	void PopIn () {
		float duration = 0.1f;
		
		float delay = 0.0f;
		
		for (int i = 0; i < cList.Length; i++) {
			CostumePreview target = cList[i];
			float scale = target.scale;
			
			target.scale = 0;
			target.isVisible = true;
			
			Go.to(target, duration, 
				new GoTweenConfig()
				.setDelay(delay)
				.fScale(scale)
				.onComplete(delegate {
					target.isVisible = true;
				}));
			delay += 0.02f;
		}
		
		Go.to(costumeName, 0.15f, fadeIn);
		Go.to(unlockInfo, 0.15f, fadeIn);
		
		if (newArrowRight.isVisible) {
			Go.to(newArrowRight, 0.15f, fadeIn);
		}
		if (newArrowLeft.isVisible) {
			Go.to(newArrowLeft, 0.15f, fadeIn);
		}
		
		EnableSingleTouch();
		ListenForUpdate(UpdateLoop);
	}
	
	/// <summary>
	/// Makes cType the selection and updates the name, unlock text, button symbol and
	/// validSelection. Killing the unlockInfo tweens and resetting its y stops a bounce left over
	/// from a previous newly unlocked card.
	/// </summary>
	void DisplayInfoForCostume (GamePlay.costumeTypes cType) {
		
		currentInfoCostumeID = (int) cType;
		
		currentCostume = cType;
		
		FSoundManager.PlaySound("sfx/pop", 0.9f, 0.5f);
		
		Go.killAllTweensWithTarget(unlockInfo);
		
		unlockInfo.y = unlockInfoYPos;
		
		if ((int) cType > 0) {
			int costStatus = cLocked[(int) cType];
			
			// Override 1 shows everything unlocked; override 2 turns a locked status into 2 so the
			// card gets the bouncing UNLOCKED! text.
			if (unshackled == 1) {
				costStatus = 1;
			} else if (unshackled == 2 && costStatus == 0) {
				costStatus = 2;
			}
			
			costumeName.text = GetNameForCostume(cType);
			
			if (costStatus == 0) {
				unlockInfo.scale = 0.8f;
				unlockInfo.text = GetUnlockInfoForCostume(cType);
				okButton.ChangeButtonSymbol("symbolLocked");
				validSelection = false;
				
			} else {
				unlockInfo.scale = 1.0f;
				okButton.ChangeButtonSymbol("symbolPlay");
				validSelection = true;
				
				if (costStatus == 2) {
					// Writing 1 back makes the bounce and exclamation appear only on the first
					// visit.
					cLocked[(int) cType] = 1;
					unlockInfo.text = "UNLOCKED!";
					Go.to(unlockInfo, 0.2f, new GoTweenConfig().fPositionY(unlockInfoYPos + 8.0f).setIterations(-1, GoLoopType.PingPong));
		        } else {
		        	unlockInfo.text = "UNLOCKED";
		        }
			}
		} else {
			// Card 0 needs no unlocking and is always a valid choice.
			costumeName.text = "NO COSTUME";
			unlockInfo.text = " ";
			unlockInfo.scale = 1.0f;
			
			okButton.ChangeButtonSymbol("symbolPlay");
			validSelection = true;
		}
	}
	
	/// <summary>
	/// Values outside the listed cases give an empty string.
	/// </summary>
	string GetNameForCostume (GamePlay.costumeTypes costumeID) {
		
		string nameString;
		
		switch (costumeID) {
			
			case GamePlay.costumeTypes.noCostume:
		    	nameString = "NO COSTUME";
				break;
			
			case GamePlay.costumeTypes.villain:
		    	nameString = "VILLAIN";
				break;
				
			case GamePlay.costumeTypes.cat:
		    	nameString = "CATMOON";
				break;
				
			case GamePlay.costumeTypes.king:
		    	nameString = "KING MOON";
				break;
				
			case GamePlay.costumeTypes.hilda:
		    	nameString = "MOONHILDA";
				break;
				
			case GamePlay.costumeTypes.wolf:
		    	nameString = "MOONWOLF";
				break;
			
			case GamePlay.costumeTypes.bat:
		    	nameString = "BATMOON";
				break;
				
			case GamePlay.costumeTypes.cool:
		    	nameString = "2 COOL 4 U";
				break;
				
			case GamePlay.costumeTypes.monster:
		    	nameString = "MOONSTER";
				break;
				
			default:
				nameString = string.Empty;
				break;
		}
		
		return nameString;
	}
	
	/// <summary>
	/// Builds the locked-costume hint: a score goal plus the hits still needed, threshold minus
	/// hTally. With hTally 120 the villain text asks for 180 more hits; exactly 1 remaining
	/// switches to the singular wording. Unlisted values, including no costume, give an empty
	/// string.
	/// </summary>
	string GetUnlockInfoForCostume (GamePlay.costumeTypes costumeID) {
		
		string nameString;
		
		int hitsToUnlock;
		int scoreToUnlock;

		switch (costumeID) {
			
		    case GamePlay.costumeTypes.villain:
				hitsToUnlock = 300 - hTally;
				scoreToUnlock = 150;
				if (hitsToUnlock == 1) {
					nameString = "SCORE " + scoreToUnlock + " IN CLASSIC MODE\nOR HIT THE MOON 1 MORE TIME!";
				} else {
		    		nameString = "SCORE " + scoreToUnlock + " IN CLASSIC MODE\nOR HIT THE MOON " + hitsToUnlock + " TIMES";
				}
		    	break;
		    	
		    case GamePlay.costumeTypes.cat:
				hitsToUnlock = 500 - hTally;
				scoreToUnlock = 250;
				if (hitsToUnlock == 1) {
					nameString = "SCORE " + scoreToUnlock + " IN 60 SECOND CHALLENGE\nOR HIT THE MOON 1 MORE TIME!";
				} else {
		    		nameString = "SCORE " + scoreToUnlock + " IN 60 SECOND CHALLENGE\nOR HIT THE MOON " + hitsToUnlock + " TIMES";
				}
		    	break;
		    	
		    case GamePlay.costumeTypes.king:
				hitsToUnlock = 800 - hTally;
				scoreToUnlock = 350;
				if (hitsToUnlock == 1) {
					nameString = "SCORE " + scoreToUnlock + " IN CLASSIC MODE\nOR HIT THE MOON 1 MORE TIME!";
				} else {
		    		nameString = "SCORE " + scoreToUnlock + " IN CLASSIC MODE\nOR HIT THE MOON " + hitsToUnlock + " TIMES";
				}
		    	break;
		    	
		    case GamePlay.costumeTypes.hilda:
				hitsToUnlock = 1000 - hTally;
				scoreToUnlock = 450;
				if (hitsToUnlock == 1) {
					nameString = "SCORE " + scoreToUnlock + " IN 60 SECOND CHALLENGE\nOR HIT THE MOON 1 MORE TIME!";
				} else {
		    		nameString = "SCORE " + scoreToUnlock + " IN 60 SECOND CHALLENGE\nOR HIT THE MOON " + hitsToUnlock + " TIMES";
				}
		    	break;
		    	
		    case GamePlay.costumeTypes.wolf:
				hitsToUnlock = 1250 - hTally;
				scoreToUnlock = 350;
				if (hitsToUnlock == 1) {
					nameString = "SCORE " + scoreToUnlock + " IN CLASSIC MODE\nWITH VILLAIN COSTUME\nOR HIT THE MOON 1 MORE TIME!";
				} else {
		    		nameString = "SCORE " + scoreToUnlock + " IN CLASSIC MODE\nWITH VILLAIN COSTUME\nOR HIT THE MOON " + hitsToUnlock + " TIMES";
				}
		    	break;
		    	
		   	case GamePlay.costumeTypes.bat:
				hitsToUnlock = 1500 - hTally;
				scoreToUnlock = 450;
				if (hitsToUnlock == 1) {
					nameString = "SCORE " + scoreToUnlock + " IN 60 SECOND CHALLENGE\nWITH CATMOON COSTUME\nOR HIT THE MOON 1 MORE TIME";
				} else {
		    		nameString = "SCORE " + scoreToUnlock + " IN 60 SECOND CHALLENGE\nWITH CATMOON COSTUME\nOR HIT THE MOON " + hitsToUnlock + " TIMES";
				}
		    	break;
		    	
		   	case GamePlay.costumeTypes.cool:
				hitsToUnlock = 1750 - hTally;
				scoreToUnlock = 600;
				if (hitsToUnlock == 1) {
					nameString = "SCORE " + scoreToUnlock + " IN ANY MODE\nWITH KING MOON COSTUME\nOR HIT THE MOON 1 MORE TIME!";
				} else {
		    		nameString = "SCORE " + scoreToUnlock + " IN ANY MODE\nWITH KING MOON COSTUME\nOR HIT THE MOON " + hitsToUnlock + " TIMES";
				}
		    	break;
		    	
		    case GamePlay.costumeTypes.monster:
				hitsToUnlock = 2000 - hTally;
				scoreToUnlock = 600;
				if (hitsToUnlock == 1) {
					nameString = "SCORE " + scoreToUnlock + " IN ANY MODE\nWITH MOONHILDA COSTUME\nOR HIT THE MOON 1 MORE TIME!";
				} else {
		    		nameString = "SCORE " + scoreToUnlock + " IN ANY MODE\nWITH MOONHILDA COSTUME\nOR HIT THE MOON " + hitsToUnlock + " TIMES";
				}
				break;
				
			default:
				nameString = string.Empty;
				break;
		}
		return nameString;
	}
	
	void SelectionMade () {
		RemoveMenu(false);
	}
	
	/// <summary>
	/// Shared by cancel and confirm; only a confirmed close applies currentCostume to the game. The
	/// update listener and looping tweens on unlockInfo and the arrows are stopped before GamePlay
	/// removes the menu.
	/// </summary>
	void RemoveMenu (bool menuCancelled) {
		
		foreach (CostumePreview box in cList) {
			box.DeactivateNewIndicator();
		}
		
		Go.killAllTweensWithTarget(unlockInfo);
		
		if (!menuCancelled) {
			
			sharedGamePlay.ChangeCostume(currentCostume);
		}
		
		RemoveListenForUpdate();
		
		if (newArrowLeft.isVisible) {
			Go.killAllTweensWithTarget(newArrowLeft);
		}
		if (newArrowRight.isVisible) {
			Go.killAllTweensWithTarget(newArrowRight);
		}
		
		sharedGamePlay.RemoveCostumeMenu();
	}

//UPDATE/TOUCH--------------------------------------------
	
	void UpdateLoop () {
		if (decelerateActive) {
			Decelerate();
		}
	}
	
	/// <summary>
	/// Above twice minAutoSpeed xVel loses 12% per frame, above minAutoSpeed 5%, and below that it
	/// is held at plus or minus minAutoSpeed instead of reaching zero; motion ends only when
	/// SlideCostumesByXDist snaps a card to the centre. With minAutoSpeed 5, a release at 25 drops
	/// to 22, 19.4 and on until 10, then eases to 5 and stays there.
	/// </summary>
	void Decelerate () {
		
		if (Mathf.Abs(xVel) > minAutoSpeed * 2) {
			xVel *= 0.88f;	
		} else if (Mathf.Abs(xVel) > minAutoSpeed) {
			xVel *= 0.95f;
		} else {
			// Zero counts as positive, so a stalled carousel drifts right; the 0.25 values set at
			// the slide limits land here and become full speed away from the edge.
			if (xVel < 0) {
				xVel = -minAutoSpeed;
			}
			if (xVel >= 0) {
				xVel = minAutoSpeed;
			}
		}
		
		SlideCostumesByXDist(xVel);
	}
	
	/// <summary>
	/// Moves every card by xDist, capped at 50 either way per call, then rescales, relights and
	/// restacks them from their new x.
	/// </summary>
	void SlideCostumesByXDist (float xDist) {
		
		if (xDist > 50) {
			xDist = 50;
		}
		if (xDist < -50) {
			xDist = -50;
		}
		
		if (xDist < 0) {
			if (cost8.x + xDist < slideLowerLimit) {
				xDist = slideLowerLimit - cost8.x;
				xVel = 0.25f;
			}
		} else {
			if (cost0.x + xDist > slideUpperLimit) {
				xDist = slideUpperLimit - cost0.x;
				xVel = -0.25f;
			}
		}
		
		float pos, absPos;
		CostumePreview costCard;
		
		float overScroll = 0.0f;
		
		for (int i = 0; i < cList.Length; i++) {
			costCard = cList[i];
			
			pos = costCard.x;
			
			// Snap detection, only after release and at low speed (12.5 with minAutoSpeed 5, 25
			// with 10): if a card would cross x = 0 in this step, overScroll records where past 0
			// it lands.
			if (!isTouching && Mathf.Abs(xDist) <= minAutoSpeed * 2.5f) {
				
				if (pos >= 0 && pos + xDist <= 0) {
					overScroll = pos + xDist;	
				} else if (pos <= 0 && pos + xDist >= 0) {
					overScroll = pos + xDist;
				}
			}
			
			pos += xDist;
			
			absPos = Mathf.Abs(pos);
		
			// Scale falls linearly from 1.2 at the centre to 0.8 at 80 away; at 40 it is exactly
			// 1.0, the threshold used below for restacking.
			if (absPos <= 80) {
				costCard.scale = 1.20f - absPos * 0.005f;
			} else {
				
				costCard.scale = 0.8f;
			}
			
			// A raised card drops back once it is over 40 from centre; a card coming within 40
			// that is not already shown is raised and becomes the selection.
			if (costCard.sortZ == 2) {
				
				if (costCard.scale < 1) {
					costCard.sortZ = 1;
					shouldSortByZ = true;
				}
				
			} else {
				if (costCard.scale >= 1.0f && i != currentInfoCostumeID) {
					costCard.sortZ = 2;
					shouldSortByZ = true;
					DisplayInfoForCostume((GamePlay.costumeTypes) i);
				}
			}
			
			// Locked cards keep brightness 0; others range from about 1.0 at the centre to 0.66 at
			// the sides.
			if (costCard.brightness != 0) {
				costCard.brightness = 0.831f * costCard.scale;
			}
			
			costCard.x = pos;
			costCard.y = yPos + yOffset * costCard.scale;
		}
		
		// Slides back by the overshoot so the crossing card ends exactly on 0, and stops the
		// glide. A card at 3 moved by -5 lands at -2, giving overScroll -2 and a second call of
		// +2; that call sees the card reach 0 exactly, records 0 and does not recurse.
		if (overScroll < -0.1f || overScroll > 0.1f) {
			decelerateActive = false;
			SlideCostumesByXDist(-overScroll);
		}
		
		// Once the marked new card is on screen its arrow and bobbing tween are removed.
		if (newArrowRight.isVisible && cList[rightmostNewCostume].x < screenWidth * 0.5f) {
			Go.killAllTweensWithTarget(newArrowRight);
			newArrowRight.isVisible = false;
		}
		if (newArrowLeft.isVisible && cList[leftmostNewCostume].x > screenWidth * -0.5f) {
			Go.killAllTweensWithTarget(newArrowLeft);
			newArrowLeft.isVisible = false;
		}
	}

//SECRET UNLOCK-------------------------------------------
	void ShowTime () {
		
		unshackled = 2;
		
		CostumePreview costCard;
		
		float delay = 0;
		
		for (int i = 1; i < cLocked.Count; i++) {
			
			if (cLocked[i] == 0) {
				costCard = cList[i];
				
				float scale = costCard.scale;
				float brightness;
				
				if (scale < 1) {
					brightness = 0.66f;
				} else {
					brightness = 1.0f;	
				}
				
				costCard.RevealCostume(delay, brightness);
				
				if (i == (int) currentCostume) {
					Futile.instance.StartDelayedCallback(ShowTimePt2, delay);
				}

				delay += 0.1f;
			}
		}
		
		Futile.instance.StartDelayedCallback(ReenableTouch, delay);
	}
	
	void ShowTimePt2 () {
		DisplayInfoForCostume(currentCostume);
	}
	
	void ReenableTouch () {
		EnableSingleTouch();
	}
//------------------------------------------------
	public bool HandleSingleTouchBegan (FTouch touch) {
		
		decelerateActive = false;
		minAutoSpeed = 5;
		isTouching = true;
		
		lastTouchPos.y = -screenHeight;
		
		float animSpeed = 0.1f;
		
		if (okButton.BoundingBox.Contains(touch.position)) {
			
			okButton.ButtonClickWithSpeed(animSpeed);
			
			// A valid choice locks input and closes after 0.2 s, letting the click animation run
			// first; an invalid one only buzzes, and the touch is still tracked as a tap with no
			// movement.
			if (validSelection) {
				DisableSingleTouch();
				FSoundManager.PlaySound("sfx/pop", 0.75f, 1.5f);
				Futile.instance.StartDelayedCallback(SelectionMade, 0.2f);
				
			} else {
				lastTouchPos = touch.position;
				totalXMovement = 0;
				FSoundManager.PlaySound("sfx/misc3", 0.6f, 1.0f);
			}
			
		} else {
			// Only touches above the button's centre line start drag tracking; others keep the
			// previous totalXMovement.
			if (touch.position.y > okButton.y) {
				lastTouchPos = touch.position;
				totalXMovement = 0;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Over the button the position is tracked without sliding. Above the button line each move's x
	/// change becomes both the slide and xVel, which carries over as the release speed. Dragging
	/// below the line ends the touch early, once only because HandleSingleTouchEnded clears
	/// isTouching.
	/// </summary>
	public void HandleSingleTouchMoved (FTouch touch) {
		
		if (okButton.BoundingBox.Contains(touch.position)) {
			lastTouchPos = touch.position;
			
		} else {
			if (touch.position.y > okButton.y) {
				xVel = touch.position.x - lastTouchPos.x;
				totalXMovement += Mathf.Abs(xVel);
				lastTouchPos = touch.position;
				SlideCostumesByXDist(xVel);
			} else if (isTouching) {
				HandleSingleTouchEnded(touch);
			}
		}
	}
	
	public void HandleSingleTouchEnded (FTouch touch) {
		isTouching = false;
		
		// Less than 6 points of total movement counts as a tap.
		if (totalXMovement < 6) {
			
			if (moonBoundingBox.Contains(lastTouchPos)) {
				
				if (validSelection) {
					DisableSingleTouch();
					CostumePreview card = cList[(int) currentCostume];
					
					// Pulses the centred card from 1.2 to 1.0 and back before the menu closes at
					// 0.25 s; returning skips the glide setup.
					Go.to(card, 0.1f, new GoTweenConfig().fScale(1.0f).setIterations(2, GoLoopType.PingPong));
					FSoundManager.PlaySound("sfx/pop", 0.75f, 1.5f);
					
					Futile.instance.StartDelayedCallback(SelectionMade, 0.25f);
					
					return;
				} else {
					FSoundManager.PlaySound("sfx/misc3", 0.6f, 1.0f);
					return;
				}
				

			} else {
				// A tap inside the panel's vertical span but more than 60 from centre flings the
				// carousel: left of centre gives +25, bringing cards in from the left.
				if (lastTouchPos.y < backdrop.y + menuBGSize.y * 0.5f && lastTouchPos.y > backdrop.y - menuBGSize.y * 0.5f) {
					if (lastTouchPos.x < -moonBoundingBox.width * 0.6f) {
						xVel = 25;
					} else if (lastTouchPos.x > moonBoundingBox.width * 0.6f) {
						xVel = -25;
					}
				}
			}
		}
		
		// A fast release glides at its own speed with a floor of 5. Otherwise the card nearest the
		// centre is found and the carousel moves toward it at a steady 10; a nearest card at -18
		// moves to -8, then would land at 2, which the snap pulls back to 0.
		if (Mathf.Abs(xVel) > 5) {
			minAutoSpeed = 5;
		} else {
			float pos;
			float absPos;
			float closestDist = 99999;
			
			foreach (CostumePreview card in cList) {
				
				pos = card.x;
				absPos = Mathf.Abs(pos);
				
				if (absPos < closestDist) {
					closestDist = absPos;
					
					if (pos < 0) {
						xVel = 10;
					} else {
						xVel = -10;
					}
				}
			}
			
			minAutoSpeed = 10;
		}
		
		// UpdateLoop now drives Decelerate until a snap clears this flag or a new touch begins.
		decelerateActive = true;
	}
	
	public void HandleSingleTouchCanceled (FTouch touch) {}
	
}
