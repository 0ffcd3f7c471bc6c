/*
 * Runs an Othello-style game for up to four players on an 8×8 grid of ints, where 0 is an empty
 * cell and 1–4 name the owning player. Start seeds the board according to GameMode, which Awake
 * reads from PlayerPrefs. PutCheck handles a move by player 1, then starts computer coroutines for
 * the other players. Moves go through putPiece, which calls updateBoard to find and flip flanked
 * runs and to advance nawPlayer. The state is shared through fields: board, the pieceList scene
 * objects that mirror it, pieceType (the value placed and treated as "own"), nawPlayer and
 * GameOverPlayer. pieceType must be set before any call to updateBoard, putPiece or putPieceStart.
 */
using System;
using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class MainControlBAK2 : MonoBehaviour
{
	public AudioClip SE1;

	public GameObject ExplodeObj;

	public GameObject CorsorObj;

	public GameObject GameOverIta;

	/// <summary>
	/// Number of the player whose turn it is, from 1 to 4. Player 1 moves through PutCheck and the
	/// other players move through computer.
	/// </summary>
	private int nawPlayer;

	/// <summary>
	/// 1 seeds the four-piece cross, 2 alternates two players in NextNawPlayer, 3 and 4 are three-
	/// and four-player games. The default of 4 is replaced in Awake. PlayerPrefs.GetInt returns 0
	/// when the key is missing, and then Start seeds nothing.
	/// </summary>
	private int GameMode;

	/// <summary>
	/// Z-axis angle for a piece model, picked from the cell's owner just before the rotation is
	/// built.
	/// </summary>
	private float CharaBoxRot;

	/// <summary>
	/// Set by putPiece when the new player has no legal move and is not player 1. PutCheck then
	/// hands the turn back to player 1 after its final delay.
	/// </summary>
	private bool OkerukaCheck;

	/// <summary>
	/// Indexed board[x][y]. Every loop uses board.Length for both dimensions, so the grid must stay
	/// square.
	/// </summary>
	private int[][] board;

	public GameObject piecePrefab;

	/// <summary>
	/// Scene object for each occupied cell, indexed like board. updateBoard rotates these objects
	/// when it flips cells, so every nonzero cell needs one, placed by putPiece or putPieceStart.
	/// </summary>
	private GameObject[,] pieceList;

	/// <summary>
	/// Value written into the cell being placed and treated as "own" by updateBoard. putPiece and
	/// putPieceStart reset it to nawPlayer afterwards.
	/// </summary>
	private int pieceType;

	private int white;

	private int black;

	/// <summary>
	/// Holds "play" until a game-over condition in CountPiece or NextNawPlayer sets "gameover".
	/// </summary>
	private string gamestatus;

	public GUIStyle labelStyleScore;

	public GUIStyle labelStylePieceType;

	public GUIStyle labelStyleGameOver;

	/// <summary>
	/// Cell handed to ChangePieceTake. The flip loop sets it just before each call.
	/// </summary>
	private Vector2 PiecePosition;

	/// <summary>
	/// One component per player, x for player 1 through w for player 4. A component is 1 while the
	/// player is active and is set to 0 once that player is found with no legal move. PutCheck sums
	/// the components and NextNawPlayer matches exact patterns of them.
	/// </summary>
	private Vector4 GameOverPlayer;

	public MainControlBAK2()
	{
		nawPlayer = 1;
		GameMode = 4;
		CharaBoxRot = 180f;
		board = new int[][]
		{
			new int[8],
			new int[8],
			new int[8],
			new int[8],
			new int[8],
			new int[8],
			new int[8],
			new int[8]
		};
		pieceList = new GameObject[8, 8];
		gamestatus = "play";
		GameOverPlayer = new Vector4(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// Awake runs before Start, so Start already sees the saved mode.
	/// </summary>
	public virtual void Awake()
	{
		GameMode = PlayerPrefs.GetInt("GameMode");
	}

	/// <summary>
	/// Mode 1 places the usual 2/1/1/2 cross. Modes 3 and 4 use a randomly chosen layout, and any
	/// other mode leaves the board empty.
	/// </summary>
	public virtual void Start()
	{
		if (GameMode == 1)
		{
			pieceType = 2;
			putPieceStart(new Vector2(3f, 3f));
			pieceType = 1;
			putPieceStart(new Vector2(3f, 4f));
			pieceType = 1;
			putPieceStart(new Vector2(4f, 3f));
			pieceType = 2;
			putPieceStart(new Vector2(4f, 4f));
		}
		if (GameMode == 3)
		{
			initialBordPositionB();
		}
		if (GameMode == 4)
		{
			initialBordPositionB();
		}
	}

	/// <summary>
	/// Coroutine for player 1 choosing cell key. It acts only if key flanks something for the
	/// current pieceType. After the move it spaces out computer turns with one-second waits.
	/// computer is started and not awaited, but it waits 0.5 s before placing, so each computer
	/// move lands before the next wait ends.
	/// </summary>
	public virtual IEnumerator PutCheck(Vector2 key)
	{
		// Called with false, so it only reports legality and changes nothing.
		Debug.Log(updateBoard(key, false) + "------ " + nawPlayer + "   GameOverPlayer -->  " + GameOverPlayer);
		int TmpPlayerCheck = 0;
		// Occupied cells can pass this test, because updateBoard never reads the key cell.
		// putPiece rejects them.
		if (updateBoard(key, false))
		{
			if (nawPlayer == 1)
			{
				Debug.Log("----------click--------- " + nawPlayer + "   GameOverPlayer -->  " + GameOverPlayer);
				SendMessage("CurrentPlayer", nawPlayer, SendMessageOptions.DontRequireReceiver);
				putPiece(key);
				if (nawPlayer != 1)
				{
					yield return new WaitForSeconds(1f);
					SendMessage("CurrentPlayer", nawPlayer, SendMessageOptions.DontRequireReceiver);
					Debug.Log("-------Com1--------");
					StartCoroutine(computer());
				}
				// Read right after computer is started, while nawPlayer is still the player it is
				// moving for, because computer places only after its 0.5 s wait. CountPiece also
				// broadcasts the counts.
				int PlayerPieceCount = 1;
				if (nawPlayer == 1)
				{
					PlayerPieceCount = (int)CountPiece().x;
				}
				if (nawPlayer == 2)
				{
					PlayerPieceCount = (int)CountPiece().y;
				}
				if (nawPlayer == 3)
				{
					PlayerPieceCount = (int)CountPiece().z;
				}
				if (nawPlayer == 4)
				{
					PlayerPieceCount = (int)CountPiece().w;
				}
				if (GameMode == 3)
				{
					// In mode 3, a sum of 3 means all three players are active. Players 2 and 3
					// then each get a move, and the second one runs only if that player still has
					// pieces.
					TmpPlayerCheck = (int)(GameOverPlayer.x + GameOverPlayer.y + GameOverPlayer.z);
					if (TmpPlayerCheck == 3 && nawPlayer != 1 && PlayerPieceCount != 0)
					{
						yield return new WaitForSeconds(1f);
						SendMessage("CurrentPlayer", nawPlayer, SendMessageOptions.DontRequireReceiver);
						StartCoroutine(computer());
					}
				}
				else if (GameMode == 4)
				{
					// In mode 4, a player who has been wiped out is passed over.
					if (PlayerPieceCount == 0)
					{
						NextNawPlayer();
						pieceType = nawPlayer;
					}
					TmpPlayerCheck = (int)(GameOverPlayer.x + GameOverPlayer.y + GameOverPlayer.z + GameOverPlayer.w);
					// A sum of 3 means one player is out, so one more computer move follows.
					// Example with all four active: player 1 moves, nawPlayer becomes 2, Com1
					// moves player 2, Com4 moves player 3 and Com5 moves player 4.
					if (TmpPlayerCheck == 3 && nawPlayer != 1)
					{
						yield return new WaitForSeconds(1f);
						SendMessage("CurrentPlayer", nawPlayer, SendMessageOptions.DontRequireReceiver);
						Debug.Log("-------Com3--------");
						StartCoroutine(computer());
					}
					else if (TmpPlayerCheck == 4 && nawPlayer != 1)
					{
						yield return new WaitForSeconds(1f);
						SendMessage("CurrentPlayer", nawPlayer, SendMessageOptions.DontRequireReceiver);
						Debug.Log("-------Com4--------");
						StartCoroutine(computer());
						yield return new WaitForSeconds(1f);
						SendMessage("CurrentPlayer", nawPlayer, SendMessageOptions.DontRequireReceiver);
						Debug.Log("-------Com5--------");
						StartCoroutine(computer());
					}
				}
			}
			// Waits for the queued computer moves, then tells listeners that the turn belongs to
			// player 1.
			yield return new WaitForSeconds(1.5f);
			SendMessage("CurrentPlayer", 1, SendMessageOptions.DontRequireReceiver);
			if (OkerukaCheck)
			{
				nawPlayer = 1;
				pieceType = nawPlayer;
				OkerukaCheck = false;
			}
		}
		// checkEnablePut tests pieceType. If player 1 has no legal move, the turn passes and the
		// next player moves at once.
		if (!checkEnablePut() && nawPlayer == 1)
		{
			yield return new WaitForSeconds(1f);
			NextNawPlayer();
			yield return new WaitForSeconds(1f);
			SendMessage("CurrentPlayer", nawPlayer, SendMessageOptions.DontRequireReceiver);
			Debug.Log("-------Com6--------");
			pieceType = nawPlayer;
			StartCoroutine(computer());
		}
	}

	/// <summary>
	/// Writes pieceType into the cell first and then asks updateBoard to flip flanked runs, which
	/// also advances nawPlayer. If nothing flips, the write is undone below. Keys outside 0–7 and
	/// occupied cells are ignored.
	/// </summary>
	public virtual void putPiece(Vector2 key)
	{
		if (key.x < 0 || key.y < 0 || key.x > 7 || key.y > 7)
		{
			return;
		}
		if (board[(int)key.x][(int)key.y] != 0)
		{
			return;
		}
		board[(int)key.x][(int)key.y] = pieceType;
		bool flipped = updateBoard(key, true);
		bool noTake = false;
		if (GameMode == 2)
		{
			if (key == new Vector2(3f, 3f) || key == new Vector2(3f, 4f) || key == new Vector2(4f, 3f) || key == new Vector2(4f, 4f))
			{
				noTake = true;
			}
		}
		else if (GameMode == 3)
		{
			if (key == new Vector2(3f, 3f) || key == new Vector2(3f, 4f) || key == new Vector2(4f, 3f) || key == new Vector2(4f, 4f) || key == new Vector2(2f, 6f) || key == new Vector2(2f, 5f))
			{
				noTake = true;
			}
		}
		else if (GameMode == 4 && (key == new Vector2(3f, 3f) || key == new Vector2(3f, 4f) || key == new Vector2(4f, 3f) || key == new Vector2(4f, 4f) || key == new Vector2(2f, 6f) || key == new Vector2(2f, 5f) || key == new Vector2(5f, 1f) || key == new Vector2(5f, 2f)))
		{
			noTake = true;
		}
		noTake = false;
		if (flipped || noTake)
		{
			calcStatus();
			Quaternion rot = transform.rotation;
			// Cell (x, y) maps to the world point (x+0.5, 0.42, y+0.5), the centre of a unit
			// square.
			Vector3 pos = new Vector3(key.x + 0.5f, 0.42f, key.y + 0.5f);
			// Uses the same angles as the flip loop in updateBoard. -90 and 270 describe the same
			// turn.
			if (pieceType == 1)
			{
				CharaBoxRot = 180f;
			}
			else if (pieceType == 2)
			{
				CharaBoxRot = -90f;
			}
			else if (pieceType == 3)
			{
				CharaBoxRot = 0f;
			}
			else if (pieceType == 4)
			{
				CharaBoxRot = 90f;
			}
			rot = Quaternion.AngleAxis(CharaBoxRot, new Vector3(0f, 0f, 1f));
			pieceList[(int)key.x, (int)key.y] = (GameObject)Instantiate(piecePrefab, pos, rot);
			// From here pieceType is the next player's, so checkEnablePut below tests whether that
			// player can move.
			pieceType = nawPlayer;
			PlaySE(1);
			// The next player has no legal move, so their GameOverPlayer slot is zeroed. Player 1
			// is advanced past at once, while any other player sets OkerukaCheck so PutCheck
			// returns the turn to player 1.
			if (!checkEnablePut() && !noTake)
			{
				pieceType = nawPlayer;
				if (nawPlayer == 1)
				{
					GameOverPlayer.x = 0f;
				}
				if (nawPlayer == 2)
				{
					GameOverPlayer.y = 0f;
				}
				if (nawPlayer == 3)
				{
					GameOverPlayer.z = 0f;
				}
				if (nawPlayer == 4)
				{
					GameOverPlayer.w = 0f;
				}
				Debug.Log(" Okenai!! " + nawPlayer);
				if (nawPlayer == 1)
				{
					NextNawPlayer();
				}
				if (nawPlayer != 1)
				{
					OkerukaCheck = true;
				}
			}
		}
		else
		{
			// No run was flanked, so the tentative placement is removed.
			board[(int)key.x][(int)key.y] = 0;
		}
	}

	/// <summary>
	/// Returns true at the first empty cell where pieceType would flank a run, and false if no such
	/// cell exists. Has no side effects because updateFlag is false.
	/// </summary>
	public virtual bool checkEnablePut()
	{
		for (int i = 0; i < board.Length; i++)
		{
			for (int j = 0; j < board.Length; j++)
			{
				if (board[i][j] == 0 && updateBoard(new Vector2(i, j), false))
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Walks the eight directions from key. A direction keeps the cells it passes while they hold
	/// any piece other than pieceType, including mixed opponents. It counts only when that run ends
	/// on a pieceType cell, and the list is cleared otherwise. The key cell itself is never read.
	/// </summary>
	public virtual bool updateBoard(Vector2 key, bool updateFlag)
	{
		int x = 0;
		int y = 0;
		Array[] vecs = new Array[8];
		bool result = false;
		x = (int)(key.x + 1f);
		y = (int)key.y;
		vecs[0] = new Array();
		while (true)
		{
			// Running off the board with an open run means nothing is flanked, so the run is
			// discarded.
			if (x >= board.Length)
			{
				vecs[0].clear();
				break;
			}
			if (board[x][y] > 0 && board[x][y] != pieceType)
			{
				vecs[0].push(new Vector2(x, y));
			}
			else
			{
				// The walk has stopped on a cell that is empty or holds pieceType. A nonempty run
				// followed by a nonzero cell means the run is flanked. Example: pieceType 1 at key
				// (2,3), with board[3][3]=2 and board[4][3]=1, keeps (3,3) and sets result.
				if (vecs[0].length > 0 && board[x][y] != 0)
				{
					result = true;
					break;
				}
				vecs[0].clear();
				break;
			}
			x++;
		}
		x = (int)(key.x - 1f);
		y = (int)key.y;
		vecs[1] = new Array();
		while (true)
		{
			if (x < 0)
			{
				vecs[1].clear();
				break;
			}
			if (board[x][y] > 0 && board[x][y] != pieceType)
			{
				vecs[1].push(new Vector2(x, y));
			}
			else
			{
				if (vecs[1].length > 0 && board[x][y] != 0)
				{
					result = true;
					break;
				}
				vecs[1].clear();
				break;
			}
			x--;
		}
		x = (int)key.x;
		y = (int)(key.y + 1f);
		vecs[2] = new Array();
		while (true)
		{
			if (y >= board.Length)
			{
				vecs[2].clear();
				break;
			}
			if (board[x][y] > 0 && board[x][y] != pieceType)
			{
				vecs[2].push(new Vector2(x, y));
			}
			else
			{
				if (vecs[2].length > 0 && board[x][y] != 0)
				{
					result = true;
					break;
				}
				vecs[2].clear();
				break;
			}
			y++;
		}
		x = (int)key.x;
		y = (int)(key.y - 1f);
		vecs[3] = new Array();
		while (true)
		{
			if (y < 0)
			{
				vecs[3].clear();
				break;
			}
			if (board[x][y] > 0 && board[x][y] != pieceType)
			{
				vecs[3].push(new Vector2(x, y));
			}
			else
			{
				if (vecs[3].length > 0 && board[x][y] != 0)
				{
					result = true;
					break;
				}
				vecs[3].clear();
				break;
			}
			y--;
		}
		x = (int)(key.x + 1f);
		y = (int)(key.y + 1f);
		vecs[4] = new Array();
		while (true)
		{
			if (x < board.Length && y < board.Length)
			{
				if (board[x][y] > 0 && board[x][y] != pieceType)
				{
					vecs[4].push(new Vector2(x, y));
				}
				else
				{
					// The diagonals test > 0 where the straight directions test != 0. Both mean
					// the same thing for cell values 0–4.
					if (vecs[4].length > 0 && board[x][y] > 0)
					{
						result = true;
						break;
					}
					vecs[4].clear();
					break;
				}
				y++;
				x++;
				continue;
			}
			vecs[4].clear();
			break;
		}
		vecs[5] = new Array();
		x = (int)(key.x + 1f);
		y = (int)(key.y - 1f);
		while (true)
		{
			if (x < board.Length && y >= 0)
			{
				if (board[x][y] > 0 && board[x][y] != pieceType)
				{
					vecs[5].push(new Vector2(x, y));
				}
				else
				{
					if (vecs[5].length > 0 && board[x][y] > 0)
					{
						result = true;
						break;
					}
					vecs[5].clear();
					break;
				}
				x++;
				y--;
				continue;
			}
			vecs[5].clear();
			break;
		}
		vecs[6] = new Array();
		x = (int)(key.x - 1f);
		y = (int)(key.y + 1f);
		while (true)
		{
			if (x >= 0 && y < board.Length)
			{
				if (board[x][y] > 0 && board[x][y] != pieceType)
				{
					vecs[6].push(new Vector2(x, y));
				}
				else
				{
					if (vecs[6].length > 0 && board[x][y] > 0)
					{
						result = true;
						break;
					}
					vecs[6].clear();
					break;
				}
				x--;
				y++;
				continue;
			}
			vecs[6].clear();
			break;
		}
		vecs[7] = new Array();
		x = (int)(key.x - 1f);
		y = (int)(key.y - 1f);
		while (true)
		{
			if (x >= 0 && y >= 0)
			{
				if (board[x][y] > 0 && board[x][y] != pieceType)
				{
					vecs[7].push(new Vector2(x, y));
				}
				else
				{
					if (vecs[7].length > 0 && board[x][y] > 0)
					{
						result = true;
						break;
					}
					vecs[7].clear();
					break;
				}
				x--;
				y--;
				continue;
			}
			vecs[7].clear();
			break;
		}
		// All eight directions are scanned before this point, so every flanked run is flipped, not
		// just the first one found.
		if (result)
		{
			if (updateFlag)
			{
				for (int n = 0; n < vecs.Length; n++)
				{
					foreach (Vector2 vec in vecs[n])
					{
						PiecePosition = vec;
						ChangePieceTake();
						// Flipped cells take nawPlayer. During a turn this equals pieceType,
						// because putPiece sets pieceType to nawPlayer after each move.
						board[(int)vec.x][(int)vec.y] = nawPlayer;
						int owner = board[(int)vec.x][(int)vec.y];
						if (owner == 1)
						{
							CharaBoxRot = 180f;
						}
						else if (owner == 2)
						{
							CharaBoxRot = 270f;
						}
						else if (owner == 3)
						{
							CharaBoxRot = 0f;
						}
						else if (owner == 4)
						{
							CharaBoxRot = 90f;
						}
						// Assumes a model already exists at this cell, which holds for any cell
						// that was previously placed.
						pieceList[(int)vec.x, (int)vec.y].transform.rotation = Quaternion.AngleAxis(CharaBoxRot, new Vector3(0f, 0f, 1f));
					}
				}
				Debug.Log("  << Okeru >>  ");
				// The turn advances only when flips happen. Legality checks therefore pass false
				// to avoid changing turns or broadcasting counts.
				NextNawPlayer();
				CountPiece();
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Tallies the cells holding 1 and the cells holding 2, and stores the two totals in the white
	/// and black fields.
	/// </summary>
	public virtual void calcStatus()
	{
		int Black = 0;
		int White = 0;
		for (int i = 0; i < board.Length; i++)
		{
			for (int j = 0; j < board.Length; j++)
			{
				if (board[i][j] == 1)
				{
					White++;
				}
				else if (board[i][j] == 2)
				{
					Black++;
				}
			}
		}
		white = Black;
		black = White;
	}

	/// <summary>
	/// Picks, among empty legal cells, those with the highest boardScore weight, and chooses one of
	/// them at random. A cell scoring below the current best skips the costly updateBoard call.
	/// Example: legal cells (0,1) with weight 0, then (2,2) and (5,5) with weight 7. (0,1) is kept
	/// first, cleared by (2,2), and then (5,5) joins, giving two candidates.
	/// </summary>
	public virtual IEnumerator computer()
	{
		int[][] boardScore = new int[8][]
		{
			new int[]
			{
				9,
				0,
				6,
				5,
				5,
				6,
				0,
				9
			},
			new int[]
			{
				0,
				0,
				6,
				7,
				7,
				6,
				0,
				0
			},
			new int[]
			{
				6,
				6,
				7,
				8,
				8,
				7,
				6,
				6
			},
			new int[]
			{
				5,
				7,
				8,
				9,
				9,
				8,
				7,
				5
			},
			new int[]
			{
				5,
				7,
				8,
				9,
				9,
				8,
				7,
				5
			},
			new int[]
			{
				6,
				6,
				7,
				8,
				8,
				7,
				6,
				6
			},
			new int[]
			{
				0,
				0,
				6,
				7,
				7,
				6,
				0,
				0
			},
			new int[]
			{
				9,
				0,
				6,
				5,
				5,
				6,
				0,
				9
			}
		};
		int maxScore = 0;
		Array maxPos = new Array();
		for (int i = 0; i < board.Length; i++)
		{
			for (int j = 0; j < board.Length; j++)
			{
				if (maxScore <= boardScore[i][j] && board[i][j] == 0 && updateBoard(new Vector2(i, j), false))
				{
					if (maxScore < boardScore[i][j])
					{
						maxPos.clear();
					}
					maxScore = boardScore[i][j];
					maxPos.push(new Vector2(i, j));
				}
			}
		}
		if (maxPos.length > 0)
		{
			// Random.Range(int, int) excludes its maximum, so the index falls in 0 to length−1.
			int mathRnd = Mathf.RoundToInt(Mathf.Round(UnityEngine.Random.Range(0, maxPos.length)));
			// The cursor glides during the 0.5 s wait, and then the piece is placed. If there is
			// no legal cell, nothing happens.
			StartCoroutine(CorsorMov((Vector2)maxPos[mathRnd]));
			yield return new WaitForSeconds(0.5f);
			putPiece((Vector2)maxPos[mathRnd]);
		}
	}

	/// <summary>
	/// Board squares are named BordBoxPref1 to BordBoxPref64 using (7−y)·8 + x + 1. For example,
	/// (0,7) gives 1 and (7,0) gives 64. A whole float prints without decimals, so 1f gives "1". An
	/// explosion object is spawned one unit high over the square.
	/// </summary>
	public virtual void ChangePieceTake()
	{
		float boxNumber = (8f - PiecePosition.y) * 8f - 8f + (PiecePosition.x + 1f);
		string boxName = "BordBoxPref" + boxNumber;
		GameObject box = GameObject.Find(boxName);
		Vector3 position = box.transform.position;
		position.y = 1f;
		GameObject Explode = Instantiate(ExplodeObj, position, Quaternion.identity) as GameObject;
		Explode.SendMessage("ExplodeAnim");
	}

	/// <summary>
	/// Uses the same name mapping as ChangePieceTake. It moves the cursor in three steps,
	/// alternating x then z with 0.02 s between moves, about 0.12 s in total, and keeps its height.
	/// Example: a target 0.3 away in x moves 0.1 per step.
	/// </summary>
	public virtual IEnumerator CorsorMov(Vector2 inputPos)
	{
		float boxNumber = (8f - inputPos.y) * 8f - 8f + (inputPos.x + 1f);
		string ObjNameTmp = "BordBoxPref" + boxNumber;
		GameObject ObjTmp = GameObject.Find(ObjNameTmp);
		Vector3 NewPos = ObjTmp.transform.position;
		NewPos.y = CorsorObj.transform.position.y;
		int LoopCount = 3;
		float xAdd = (NewPos.x - CorsorObj.transform.position.x) / LoopCount;
		float zAdd = (NewPos.z - CorsorObj.transform.position.z) / LoopCount;
		for (int i = 0; i < LoopCount; i++)
		{
			yield return new WaitForSeconds(0.02f);
			Vector3 position = CorsorObj.transform.position;
			position.x = CorsorObj.transform.position.x + xAdd;
			CorsorObj.transform.position = position;
			yield return new WaitForSeconds(0.02f);
			Vector3 position2 = CorsorObj.transform.position;
			position2.z = CorsorObj.transform.position.z + zAdd;
			CorsorObj.transform.position = position2;
		}
	}

	/// <summary>
	/// Maps chara 0–3 to a local value in steps of 0.2. Any other value leaves 0.
	/// </summary>
	public virtual void CharaChange(int chara)
	{
		float lMat = 0f;
		if (chara == 0)
		{
			lMat = 0f;
		}
		else if (chara == 1)
		{
			lMat = 0.2f;
		}
		else if (chara == 2)
		{
			lMat = 0.4f;
		}
		else if (chara == 3)
		{
			lMat = 0.6f;
		}
	}

	/// <summary>
	/// Counts cells per owner into x–w for players 1–4 and broadcasts the counts as PieceCount.
	/// When all 64 cells are filled it sets game over and starts GameOverEffects.
	/// </summary>
	public virtual Vector4 CountPiece()
	{
		int White = 0;
		int Black = 0;
		int Ton = 0;
		int Neco = 0;
		for (int i = 0; i < board.Length; i++)
		{
			for (int j = 0; j < board.Length; j++)
			{
				if (board[i][j] == 1)
				{
					White++;
				}
				else if (board[i][j] == 2)
				{
					Black++;
				}
				else if (board[i][j] == 3)
				{
					Ton++;
				}
				else if (board[i][j] == 4)
				{
					Neco++;
				}
			}
		}
		Vector4 result = new Vector4(White, Black, Ton, Neco);
		SendMessage("PieceCount", result, SendMessageOptions.DontRequireReceiver);
		int Sum = White + Black + Ton + Neco;
		if (Sum == 64)
		{
			gamestatus = "gameover";
			StartCoroutine(GameOverEffects());
		}
		return result;
	}

	/// <summary>
	/// Advances nawPlayer in the current mode. If player 1's slot is 0, the game is over in every
	/// mode. The branches that skip a player also set pieceType, while the plain branches leave
	/// that to the caller.
	/// </summary>
	public virtual void NextNawPlayer()
	{
		if (GameOverPlayer.x == 0f)
		{
			gamestatus = "gameover";
			StartCoroutine(GameOverEffects());
		}
		if (GameMode == 2)
		{
			if (GameOverPlayer.x == 0f || GameOverPlayer.y == 0f)
			{
				gamestatus = "gameover";
				StartCoroutine(GameOverEffects());
			}
			if (nawPlayer == 1)
			{
				nawPlayer = 2;
			}
			else
			{
				nawPlayer = 1;
			}
		}
		else if (GameMode == 3)
		{
			// In mode 3, w is never zeroed. These patterns mean exactly one of players 1–3 is
			// still active.
			if (GameOverPlayer == new Vector4(1f, 0f, 0f, 1f) || GameOverPlayer == new Vector4(0f, 1f, 0f, 1f) || GameOverPlayer == new Vector4(0f, 0f, 1f, 1f))
			{
				gamestatus = "gameover";
				StartCoroutine(GameOverEffects());
			}
			// A player whose slot is 0 is stepped over: 1 goes to 3 when 2 is out, and 2 goes to 1
			// when 3 is out. Otherwise the order is 1→2→3→1.
			if (nawPlayer == 1 && GameOverPlayer.y == 0f)
			{
				pieceType = 3;
				nawPlayer = 3;
			}
			else if (nawPlayer == 2 && GameOverPlayer.z == 0f)
			{
				pieceType = 1;
				nawPlayer = 1;
			}
			else if (nawPlayer == 1)
			{
				nawPlayer = 2;
			}
			else if (nawPlayer == 2)
			{
				nawPlayer = 3;
			}
			else
			{
				nawPlayer = 1;
			}
		}
		else if (GameMode == 4)
		{
			// In mode 4, exactly one active player means the game is over.
			if (GameOverPlayer == new Vector4(1f, 0f, 0f, 0f) || GameOverPlayer == new Vector4(0f, 1f, 0f, 0f) || GameOverPlayer == new Vector4(0f, 0f, 1f, 0f) || GameOverPlayer == new Vector4(0f, 0f, 0f, 1f))
			{
				gamestatus = "gameover";
				StartCoroutine(GameOverEffects());
			}
			// The skip rules follow the same pattern as mode 3 but over four players: 1→3, 2→4 and
			// 3→1 when the next player is out. Otherwise the order is 1→2→3→4→1.
			if (nawPlayer == 1 && GameOverPlayer.y == 0f)
			{
				pieceType = 3;
				nawPlayer = 3;
			}
			else if (nawPlayer == 2 && GameOverPlayer.z == 0f)
			{
				pieceType = 4;
				nawPlayer = 4;
			}
			else if (nawPlayer == 3 && GameOverPlayer.w == 0f)
			{
				pieceType = 1;
				nawPlayer = 1;
			}
			else if (nawPlayer == 1)
			{
				nawPlayer = 2;
			}
			else if (nawPlayer == 2)
			{
				nawPlayer = 3;
			}
			else if (nawPlayer == 3)
			{
				nawPlayer = 4;
			}
			else
			{
				nawPlayer = 1;
			}
		}
		Debug.Log("<NextB>    nawPlayer ----->" + nawPlayer + "    GameOverPlayer ----->" + GameOverPlayer);
	}

	/// <summary>
	/// After 3 s, raises the GameOverIta object to a local height of 0.5.
	/// </summary>
	public virtual IEnumerator GameOverEffects()
	{
		yield return new WaitForSeconds(3f);
		Vector3 localPosition = GameOverIta.transform.localPosition;
		localPosition.y = 0.5f;
		GameOverIta.transform.localPosition = localPosition;
	}

	/// <summary>
	/// Only Select 1 plays a sound, SE1, through the attached audio source.
	/// </summary>
	public virtual void PlaySE(int Select)
	{
		if (Select == 1)
		{
			audio.PlayOneShot(SE1);
		}
	}

	/// <summary>
	/// Setup form of putPiece. It places pieceType without needing a flank and never undoes the
	/// placement or checks for moves. updateBoard still runs with flipping on, so a seed that
	/// flanks a run would flip it and advance nawPlayer.
	/// </summary>
	public virtual void putPieceStart(Vector2 key)
	{
		if (key.x < 0 || key.y < 0 || key.x > 7 || key.y > 7)
		{
			return;
		}
		if (board[(int)key.x][(int)key.y] != 0)
		{
			return;
		}
		board[(int)key.x][(int)key.y] = pieceType;
		updateBoard(key, true);
		calcStatus();
		Quaternion rot = transform.rotation;
		Vector3 pos = new Vector3(key.x + 0.5f, 0.42f, key.y + 0.5f);
		if (pieceType == 1)
		{
			CharaBoxRot = 180f;
		}
		else if (pieceType == 2)
		{
			CharaBoxRot = -90f;
		}
		else if (pieceType == 3)
		{
			CharaBoxRot = 0f;
		}
		else if (pieceType == 4)
		{
			CharaBoxRot = 90f;
		}
		rot = Quaternion.AngleAxis(CharaBoxRot, new Vector3(0f, 0f, 1f));
		pieceList[(int)key.x, (int)key.y] = (GameObject)Instantiate(piecePrefab, pos, rot);
		// Resets pieceType, so callers set pieceType again before each call.
		pieceType = nawPlayer;
	}

	/// <summary>
	/// Coroutine that lays out a preset board for the mode, then re-places each nonzero cell
	/// through putPieceStart one second apart so that each cell gets its model.
	/// </summary>
	public virtual IEnumerator initialBordPosition()
	{
		board = new int[8][]
		{
			new int[8],
			new int[8],
			new int[8],
			new int[8]
			{
				0,
				0,
				0,
				1,
				2,
				0,
				0,
				0
			},
			new int[8]
			{
				0,
				0,
				0,
				2,
				1,
				0,
				0,
				0
			},
			new int[8],
			new int[8],
			new int[8]
		};
		if (GameMode == 3)
		{
			board = new int[8][]
			{
				new int[8]
				{
					3,
					0,
					0,
					0,
					0,
					0,
					0,
					1
				},
				new int[8],
				new int[8]
				{
					0,
					0,
					3,
					0,
					0,
					0,
					0,
					0
				},
				new int[8]
				{
					0,
					0,
					3,
					1,
					2,
					0,
					0,
					0
				},
				new int[8]
				{
					0,
					0,
					0,
					2,
					1,
					0,
					0,
					0
				},
				new int[8],
				new int[8],
				new int[8]
				{
					2,
					0,
					0,
					0,
					0,
					0,
					0,
					0
				}
			};
		}
		if (GameMode == 4)
		{
			board = new int[8][]
			{
				new int[8],
				new int[8],
				new int[8]
				{
					0,
					0,
					3,
					0,
					0,
					0,
					0,
					0
				},
				new int[8]
				{
					0,
					0,
					3,
					1,
					2,
					0,
					0,
					0
				},
				new int[8]
				{
					0,
					0,
					0,
					2,
					1,
					4,
					0,
					0
				},
				new int[8]
				{
					0,
					0,
					0,
					0,
					0,
					4,
					0,
					0
				},
				new int[8],
				new int[8]
			};
		}
		for (int i = 0; i < board.Length; i++)
		{
			for (int j = 0; j < board[i].Length; j++)
			{
				int TypeTmp = board[i][j];
				if (0 != TypeTmp)
				{
					// The if-chain copies i into PosX and j into PosY for indices 0–7.
					int PosX = 5;
					int PosY = 5;
					if (i == 0)
					{
						PosX = 0;
					}
					if (j == 0)
					{
						PosY = 0;
					}
					if (i == 1)
					{
						PosX = 1;
					}
					if (j == 1)
					{
						PosY = 1;
					}
					if (i == 2)
					{
						PosX = 2;
					}
					if (j == 2)
					{
						PosY = 2;
					}
					if (i == 3)
					{
						PosX = 3;
					}
					if (j == 3)
					{
						PosY = 3;
					}
					if (i == 4)
					{
						PosX = 4;
					}
					if (j == 4)
					{
						PosY = 4;
					}
					if (i == 5)
					{
						PosX = 5;
					}
					if (j == 5)
					{
						PosY = 5;
					}
					if (i == 6)
					{
						PosX = 6;
					}
					if (j == 6)
					{
						PosY = 6;
					}
					if (i == 7)
					{
						PosX = 7;
					}
					if (j == 7)
					{
						PosY = 7;
					}
					// Cleared because putPieceStart returns early on an occupied cell.
					board[PosX][PosY] = 0;
					pieceType = TypeTmp;
					putPieceStart(new Vector2(PosX, PosY));
					yield return new WaitForSeconds(1f);
					Debug.Log("i= " + i + "      j= " + j + "   Type = " + PosX);
				}
			}
		}
	}

	/// <summary>
	/// Random.Range(1, 4) with ints returns 1, 2 or 3 and selects one of the preset layouts. Mode 3
	/// seeds two pieces for each of three players, and mode 4 seeds two for each of four.
	/// </summary>
	public virtual void initialBordPositionB()
	{
		int RandomBoard = UnityEngine.Random.Range(1, 4);
		if (GameMode == 3)
		{
			switch (RandomBoard)
			{
			case 1:
				pieceType = 1;
				putPieceStart(new Vector2(3f, 4f));
				pieceType = 1;
				putPieceStart(new Vector2(4f, 3f));
				pieceType = 2;
				putPieceStart(new Vector2(3f, 3f));
				pieceType = 2;
				putPieceStart(new Vector2(4f, 4f));
				pieceType = 3;
				putPieceStart(new Vector2(2f, 6f));
				pieceType = 3;
				putPieceStart(new Vector2(2f, 5f));
				break;
			case 2:
				pieceType = 1;
				putPieceStart(new Vector2(3f, 3f));
				pieceType = 1;
				putPieceStart(new Vector2(4f, 4f));
				pieceType = 2;
				putPieceStart(new Vector2(3f, 4f));
				pieceType = 2;
				putPieceStart(new Vector2(4f, 3f));
				pieceType = 3;
				putPieceStart(new Vector2(2f, 3f));
				pieceType = 3;
				putPieceStart(new Vector2(5f, 4f));
				break;
			case 3:
				pieceType = 1;
				putPieceStart(new Vector2(2f, 5f));
				pieceType = 1;
				putPieceStart(new Vector2(5f, 5f));
				pieceType = 2;
				putPieceStart(new Vector2(3f, 4f));
				pieceType = 2;
				putPieceStart(new Vector2(3f, 2f));
				pieceType = 3;
				putPieceStart(new Vector2(2f, 3f));
				pieceType = 3;
				putPieceStart(new Vector2(4f, 4f));
				break;
			default:
				pieceType = 1;
				putPieceStart(new Vector2(2f, 4f));
				pieceType = 1;
				putPieceStart(new Vector2(4f, 4f));
				pieceType = 2;
				putPieceStart(new Vector2(1f, 3f));
				pieceType = 2;
				putPieceStart(new Vector2(2f, 3f));
				pieceType = 3;
				putPieceStart(new Vector2(3f, 5f));
				pieceType = 3;
				putPieceStart(new Vector2(5f, 5f));
				break;
			}
		}
		// Mode 3 has finished its seeding above and leaves here.
		if (GameMode != 4)
		{
			return;
		}
		switch (RandomBoard)
		{
		case 1:
			pieceType = 1;
			putPieceStart(new Vector2(3f, 4f));
			pieceType = 1;
			putPieceStart(new Vector2(4f, 3f));
			pieceType = 2;
			putPieceStart(new Vector2(3f, 3f));
			pieceType = 2;
			putPieceStart(new Vector2(4f, 4f));
			pieceType = 3;
			putPieceStart(new Vector2(2f, 6f));
			pieceType = 3;
			putPieceStart(new Vector2(2f, 5f));
			pieceType = 4;
			putPieceStart(new Vector2(5f, 1f));
			pieceType = 4;
			putPieceStart(new Vector2(5f, 2f));
			break;
		case 2:
			pieceType = 1;
			putPieceStart(new Vector2(4f, 4f));
			pieceType = 1;
			putPieceStart(new Vector2(3f, 3f));
			pieceType = 2;
			putPieceStart(new Vector2(3f, 4f));
			pieceType = 2;
			putPieceStart(new Vector2(4f, 3f));
			pieceType = 3;
			putPieceStart(new Vector2(5f, 3f));
			pieceType = 3;
			putPieceStart(new Vector2(5f, 2f));
			pieceType = 4;
			putPieceStart(new Vector2(2f, 5f));
			pieceType = 4;
			putPieceStart(new Vector2(2f, 4f));
			break;
		case 3:
			pieceType = 1;
			putPieceStart(new Vector2(4f, 4f));
			pieceType = 1;
			putPieceStart(new Vector2(3f, 3f));
			pieceType = 2;
			putPieceStart(new Vector2(3f, 4f));
			pieceType = 2;
			putPieceStart(new Vector2(4f, 3f));
			pieceType = 3;
			putPieceStart(new Vector2(5f, 4f));
			pieceType = 3;
			putPieceStart(new Vector2(5f, 2f));
			pieceType = 4;
			putPieceStart(new Vector2(2f, 5f));
			pieceType = 4;
			putPieceStart(new Vector2(2f, 3f));
			break;
		default:
			pieceType = 1;
			putPieceStart(new Vector2(4f, 4f));
			pieceType = 1;
			putPieceStart(new Vector2(3f, 3f));
			pieceType = 2;
			putPieceStart(new Vector2(3f, 4f));
			pieceType = 2;
			putPieceStart(new Vector2(4f, 3f));
			pieceType = 3;
			putPieceStart(new Vector2(5f, 4f));
			pieceType = 3;
			putPieceStart(new Vector2(5f, 3f));
			pieceType = 4;
			putPieceStart(new Vector2(2f, 3f));
			pieceType = 4;
			putPieceStart(new Vector2(2f, 4f));
			break;
		}
	}

	/// <summary>
	/// Logs one line per board[row], with row running from 7 down to 0.
	/// </summary>
	public virtual void DebugBord()
	{
		for (int i = 0; i < board.Length; i++)
		{
			string line = string.Empty;
			int row = 7 - i;
			for (int j = 0; j < board[i].Length; j++)
			{
				line += " " + board[row][j];
			}
			Debug.Log(line);
		}
	}

	public virtual void Main()
	{
	}
}
