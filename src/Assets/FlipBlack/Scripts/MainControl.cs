/*
 * Runs a turn-based flipping game on an 8x8 grid for two to four sides, together with stage
 * progress kept in PlayerPrefs. The int grid board records owners, and pieceList holds the
 * matching piece objects. updateBoard is the single rule check: with updateFlag false it tests a
 * cell, and with updateFlag true it flips the flanked pieces. Side 1 moves through PutCheck with a
 * chosen cell, which then starts the computer coroutine for each other side one second apart and
 * afterwards updates pass and elimination state and the hint markers. Flips call CountPiece, whose
 * counts drive the game-over checks, while GameOverAnimation, SaveDate and LoadDateAndSet hide,
 * store and restore board boxes.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class MainControl : MonoBehaviour
{

	/// <summary>
	/// Side whose turn it is, 1 to 4; PutCheck only plays a round while this is 1 and sets it back
	/// to 1 when the round ends.
	/// </summary>
	private int nawPlayer = 1; // 1 = Player 1 , 2 = Player 2,
	/// <summary>
	/// Played by PlaySE(1) for each placement, while SE_PATH is played by PlaySE(2) when a side
	/// passes.
	/// </summary>
	public AudioClip SE1;
	public AudioClip SE_PATH;

	/// <summary>
	/// Number of sides in play (2, 3 or 4), replaced in Awake by the stored value; a stored value
	/// outside 2 to 4, including 0 for a missing key, gives no starting pieces in Start.
	/// </summary>
	private int GameMode = 4;

	public GameObject ExplodeObj;
	public GameObject CorsorObj;
	public GameObject CameraObj;
	public GameObject GameOverImageIta;

	/// <summary>
	/// Scratch angle shared by putPiece, putPieceStart and updateBoard; each sets it from the
	/// owning side just before building the rotation about the z axis.
	/// </summary>
	private float CharaBoxRot = 180; // 1 = 180, 2 = -90, 3 = 0, 4 = 90..
	private bool OkerukaCheck = false;

	/// <summary>
	/// Pass flags for sides 1 to 4 in x, y, z, w within one round; PutCheck zeroes them first, and
	/// a sum equal to the number of sides means nobody could move.
	/// </summary>
	private Vector4 PATHcount ; 
	
	/// <summary>
	/// Piece counts for sides 1 to 4 in x, y, z, w, written only by CountPiece, so they change only
	/// after a move that flips something.
	/// </summary>
	private Vector4 CountPieceValue;

	/// <summary>
	/// Completed-stage counter stored under ClearStage; CompleteCheck wraps it to 0 once it reaches
	/// AllClearStage - 1.
	/// </summary>
	private int ClearStage = 0;
	private int AllClearStage = 31;
	private int AllClearCheck = 0;

	/// <summary>
	/// HintSaveData 1 keeps every hint marker down; EasySaveData 1 makes computer sides 2 and 3 use
	/// the default weight table.
	/// </summary>
	private int HintSaveData = 0;
	private int EasySaveData = 0;

	/// <summary>
	/// Owner of each cell, indexed board[x][y], with 0 for empty and 1 to 4 for a side; loops use
	/// board.Length for both dimensions, so it must stay square.
	/// </summary>
	private int[][] board = new int[][] {
		new int[8],
		new int[8],
		new int[8],
		new int[8],
		new int[8],
		new int[8],
		new int[8],
		new int[8]
	};

	public GameObject piecePrefab;
	/// <summary>
	/// Piece objects under the same [x, y] indices; updateBoard rotates the object at every flipped
	/// cell, so each non-empty board cell needs an entry here.
	/// </summary>
	private GameObject [,] pieceList = new GameObject[8,8];
	/// <summary>
	/// Side used when updateBoard receives 0 and the side putPieceStart places, so HintCheck and
	/// checkEnablePut test moves for whichever side it holds.
	/// </summary>
	private int pieceType;

	private int white = 0;
	private int black = 0;
	
	// Status: play, gameover
	private string gamestatus = "play";

	public GUIStyle labelStyleScore;
	public GUIStyle labelStylePieceType;
	public GUIStyle labelStyleGameOver;

	/// <summary>
	/// Cell passed from updateBoard to ChangePieceTake, which reads this field instead of taking a
	/// parameter.
	/// </summary>
	private Vector2 PiecePosition;

	/// <summary>
	/// Per-side in-play flags, 1 meaning still in; a 0 in y, z or w makes computer pass at once for
	/// that side.
	/// </summary>
	private Vector4 GameOverPlayer = new Vector4( 1, 1, 1, 1);
	/// <summary>
	/// One-shot guard so GameOverEffects, started from several checks, reaches the game-over
	/// message only once.
	/// </summary>
	private bool GameOverFlag;

	/// <summary>
	/// Camera field of view; LoadDateAndSet falls back to 77 when the stored value is below 70.
	/// </summary>
	private float ScreenSize = 77f;

	public virtual void Awake()
	{
		// Loading in Awake puts saved box visibility, the hint setting and difficulty in place
		// before Start places pieces and runs HintCheck.
		GameMode = PlayerPrefs.GetInt("GameMode");
		LoadDateAndSet();
	}

    // Use this for initialization
    public virtual void Start()
    {
		// Two sides get four fixed centre pieces, with pieceType set before every call because
		// putPieceStart places pieceType; three or four sides get one of the random layouts.
		if( GameMode == 2)
		{
			pieceType = 2;
			putPieceStart( new Vector2(3 , 3));
			pieceType = 1;
			putPieceStart( new Vector2(3 , 4));
			pieceType = 1;
			putPieceStart( new Vector2(4 , 3));
			pieceType = 2;
			putPieceStart( new Vector2(4 , 4));
		}
		if( GameMode == 3) initialBordPositionB();
		if( GameMode == 4) initialBordPositionB();


		// putPieceStart leaves pieceType equal to nawPlayer, so after this the first HintCheck
		// shows moves for side 1.
		nawPlayer = 1;
		HintCheck();
    } // Start

	/// <summary>
	/// Raises or lowers the 64 hint markers so that only cells where pieceType may legally move
	/// stand up.
	/// </summary>
	public virtual void HintCheck()
	{
		int i ;
		string HintBoxName;
		GameObject HintObj ;

	
		// numberAdd is 57 on an 8-wide board and the marker number is 57 - 8*y + x, so cell (0,0)
		// maps to HintBoxPref57 and (7,7) to HintBoxPref8, the same numbering ChangePieceTake uses
		// for board boxes.
		int numberAdd = board.Length * (board.Length - 1) + 1 ;
		for( int j = 0; j < board.Length; j ++)
		{
			for( int k = 0; k < board.Length; k ++)
			{
				i = numberAdd - j *board.Length + k;
				HintBoxName = "HintBoxPref" + i;
				// Every marker name must exist in the scene, since the result is used directly.
				HintObj = GameObject.Find(HintBoxName);
				
				// Only the marker's local y changes: 1 shows an empty legal cell and 0 hides it,
				// and HintSaveData 1 keeps every marker at 0.
				if( board[k][j] == 0 && updateBoard(new Vector2( k,  j), false, 0) && HintSaveData != 1 )
				{
					
					Vector3 yb = HintObj.transform.localPosition;
					
					yb.y = 1f;
					
					HintObj.transform.localPosition = yb;
				}
				
				else
				{
					
					Vector3 yb = HintObj.transform.localPosition;
					
					yb.y = 0;
					
					HintObj.transform.localPosition = yb;
				}
			}
		}
	}

	/// <summary>
	/// Plays one full round starting from side 1's chosen cell; touch is switched off at the start
	/// and back on at the end, so no new move can begin while the computer sides play.
	/// </summary>
	public virtual IEnumerator PutCheck( Vector2 key )
	{
		CameraObj.SendMessage("TouchCheckSwitch", false , SendMessageOptions.DontRequireReceiver );
		
		PATHcount = new Vector4( 0, 0, 0, 0);
		// When side 1 has no legal move anywhere, the round still runs as a pass, with PATHcount.x
		// set and no piece placed.
		if( checkEnablePut() == false )	PATHcount.x = 1;
		// An illegal cell without a pass skips the round body and only re-enables touch and
		// refreshes the hints.
		if( updateBoard(key, false, 0) || PATHcount.x == 1 ) {
			if(nawPlayer == 1) {
				
				SendMessage("CurrentPlayer", nawPlayer  , SendMessageOptions.DontRequireReceiver );
				
				if( PATHcount.x  == 0 ) putPiece( key , 1);
				pieceType = 2;
				nawPlayer = 2;

				// Computer coroutines are started, not awaited: each runs to its first yield at
				// once, so a pass is recorded immediately, but a placed piece lands 0.5 s later,
				// and the checks right after a StartCoroutine read CountPieceValue from before
				// that side's piece.
				if( GameMode == 2)
				{
					yield return new WaitForSeconds(1f);
					SendMessage("CurrentPlayer", nawPlayer  , SendMessageOptions.DontRequireReceiver );
					StartCoroutine ( computer(2) );

					if( CountPieceValue.x == 0 ) StartCoroutine ( GameOverEffects() );
					if( CountPieceValue.y == 0 ) StartCoroutine ( GameOverEffects() ); 
					// Sides 1 and 2 both passed in this round, so the game ends.
					if( PATHcount.x + PATHcount.y == 2  ) StartCoroutine ( GameOverEffects() );

					Debug.Log("-----A------" + pieceType);
				}

				else if( GameMode == 3)
				{
					yield return new WaitForSeconds(1f);
					SendMessage("CurrentPlayer", nawPlayer  , SendMessageOptions.DontRequireReceiver );
					StartCoroutine ( computer(2) );
				
					// Side 3 starts one second after side 2, which leaves time for side 2's
					// delayed placement to finish.
					pieceType = nawPlayer = 3;
					yield return new WaitForSeconds(1f);
					SendMessage("CurrentPlayer", nawPlayer  , SendMessageOptions.DontRequireReceiver );
					StartCoroutine ( computer(3) );
					

					// Ends when side 1 has no pieces, when any two of the three sides have none,
					// when all three passed, or when both computer sides passed.
					if( CountPieceValue.x == 0 ) StartCoroutine ( GameOverEffects() );
					if( CountPieceValue.x == 0 && CountPieceValue.y == 0 ) StartCoroutine ( GameOverEffects() );
					if( CountPieceValue.x == 0 && CountPieceValue.z == 0 ) StartCoroutine ( GameOverEffects() );
					if( CountPieceValue.z == 0 && CountPieceValue.y == 0 ) StartCoroutine ( GameOverEffects() );
					if( PATHcount.x + PATHcount.y + PATHcount.z == 3) StartCoroutine ( GameOverEffects() );
					if( PATHcount.y + PATHcount.z == 2) StartCoroutine ( GameOverEffects() );
					
				}




				else if( GameMode == 4)
				{
					yield return new WaitForSeconds(1f);
					SendMessage("CurrentPlayer", nawPlayer  , SendMessageOptions.DontRequireReceiver );
					StartCoroutine ( computer(2) );

					pieceType = nawPlayer = 3;
					yield return new WaitForSeconds(1f);
					SendMessage("CurrentPlayer", nawPlayer  , SendMessageOptions.DontRequireReceiver );
					StartCoroutine ( computer(3) );
					
					pieceType = nawPlayer = 4;
					yield return new WaitForSeconds(1f);
					SendMessage("CurrentPlayer", nawPlayer  , SendMessageOptions.DontRequireReceiver );
					StartCoroutine ( computer(4) );

					// Ends when side 1 has no pieces, when any three of the four sides have none,
					// when all four passed, or when all three computer sides passed.
					if( CountPieceValue.x == 0 ) StartCoroutine ( GameOverEffects() );
					if( CountPieceValue.x == 0 && CountPieceValue.y == 0 && CountPieceValue.z == 0 ) StartCoroutine ( GameOverEffects() );
					if( CountPieceValue.x == 0 && CountPieceValue.y == 0 && CountPieceValue.w == 0 ) StartCoroutine ( GameOverEffects() );
					if( CountPieceValue.x == 0 && CountPieceValue.z == 0 && CountPieceValue.w == 0 ) StartCoroutine ( GameOverEffects() );
					if( CountPieceValue.y == 0 && CountPieceValue.z == 0 && CountPieceValue.w == 0 ) StartCoroutine ( GameOverEffects() );
					if( PATHcount.x + PATHcount.y + PATHcount.z + PATHcount.w == 4) StartCoroutine ( GameOverEffects() );
					if( PATHcount.y + PATHcount.z + PATHcount.w == 3) StartCoroutine ( GameOverEffects() );
				}

				// Control returns to side 1 after one second; if it has no move now, the pass
				// sound plays right away.
				pieceType = nawPlayer = 1;
				yield return new WaitForSeconds(1f);
				SendMessage("CurrentPlayer", 1  , SendMessageOptions.DontRequireReceiver );
				
				if( checkEnablePut() == false) {
					PATHcount.x = 1;
					PlaySE(2);
					
				}
				
				// Sides with no pieces are marked out, so later computer calls for them pass
				// without searching; computer reads only y, z and w of GameOverPlayer.
				if( CountPieceValue.x == 0 ) GameOverPlayer.x = 0;
				if( CountPieceValue.y == 0 ) GameOverPlayer.y = 0;
				if( GameMode == 3 && CountPieceValue.z == 0 ) GameOverPlayer.z = 0;
				
				if( GameMode == 4)
				{
					if( CountPieceValue.z == 0 ) GameOverPlayer.z = 0;
					if( CountPieceValue.w == 0 ) GameOverPlayer.w = 0;
				}
				
			}

			

		} // if(updateBoard(key))
		// Touch returns only after this short wait, then the markers are redrawn for side 1.
		yield return new WaitForSeconds(0.01f);
		CameraObj.SendMessage("TouchCheckSwitch", true , SendMessageOptions.DontRequireReceiver );
		HintCheck();
	} // putCheck	

	/// <summary>
	/// Places a piece for the given side, creates its object and flips what it flanks; cells
	/// outside 0 to 7 and occupied cells are ignored.
	/// </summary>
	public virtual void putPiece( Vector2 key, int PieceTypeInput ) {
		if( key.x < 0 || key.y < 0 || key.x > 7 || key.y > 7) return;
		if( board[(int)key.x][(int)key.y] != 0 ) return;

		// The owner is written before updateBoard runs, so updateBoard returns false here, but its
		// flips still happen because they depend only on the neighbouring cells.
		board[(int)key.x][(int)key.y] = PieceTypeInput;

		Quaternion rot = transform.rotation;
		// Cell (x, y) maps to world (x + 0.5, 0.42, y + 0.5), the centre of its unit square.
		Vector3 pos = new Vector3(key.x + 0.5f, 0.42f, key.y + 0.5f);

		// Angle about z by side: 1 is 180, 2 is -90, 3 is 0 and 4 is 90 degrees; updateBoard uses
		// 270 for side 2, which is the same orientation.
		if( PieceTypeInput == 1) CharaBoxRot = 180;
		else if( PieceTypeInput == 2) CharaBoxRot = -90;
		else if( PieceTypeInput == 3) CharaBoxRot = 0;
		else if( PieceTypeInput == 4) CharaBoxRot = 90;
		rot = Quaternion.AngleAxis(CharaBoxRot  , new Vector3( 0,0,1));

		pieceList[(int)key.x,(int)key.y] = (GameObject) Instantiate(piecePrefab, pos, rot);
		PlaySE(1);
		
		updateBoard(key, true, PieceTypeInput);

		Debug.Log("-----Put------" + pieceType + " --- " + PieceTypeInput);
	}

	/// <summary>
	/// Returns true at the first empty cell that is a legal move for pieceType, scanning x in the
	/// outer loop and y in the inner one, and false after all 64 cells fail.
	/// </summary>
	public virtual bool checkEnablePut()
	{
		int i = 0;
		int j = 0;
		while(true) {

			for( j = 0; j < board.Length; j ++)
			{
				if(board[i][j] == 0 && updateBoard(new Vector2( i,  j), false, 0))
				{
					return true;
				}
			}

			i ++;
			if(i >= board.Length) break;
		}
		return false;
	} // checkEnablePut

	/// <summary>
	/// Each of the eight directions walks outward and collects cells owned by any other side; the
	/// list is kept only when the walk stops on the mover's own piece after at least one collected
	/// cell, and is cleared on an empty cell or at the board edge.
	/// </summary>
	public virtual bool updateBoard(Vector2 key, bool updateFlag, int PieceTypeInput) {

		// A value of 0 means the move is tested for the current pieceType.
		if( PieceTypeInput == 0 ) PieceTypeInput = pieceType;

		int i = 0;
		int j = 0;
		// All eight lists are filled before any flip, so flipping along one direction cannot
		// change what another direction found.
		Array [] varray = new Array[8];

		
		int owner;
		
		bool result =false;

		// 右に相手の色を確認
		i = (int)(key.x + 1);
		j = (int)key.y;

		varray[0] = new Array();

		// Example: side 1 at key (2,3) with (3,3) = 2 and (4,3) = 1 collects (3,3), stops on
		// (4,3), sets result and keeps (3,3) to flip.
		while(true){
			if(i >= board.Length) {
				varray[0].clear();
				break;
			}
			if ( board[i][j] > 0 && board[i][j] != PieceTypeInput ) {
				varray[0].push (new Vector2( i, j ));
			} else {
				// Only an empty cell or the mover's own piece reaches this branch, so a non-zero
				// value here means an own piece closes the line.
				if (varray[0].length > 0 && board[i][j] != 0 ) {
					result = true;
				} else {
					varray[0].clear();
				}
				break;
			}
			
			i ++;
		} // right

		// 左に相手の色を確認
		i = (int)(key.x - 1);
		j = (int)key.y;

		varray[1] = new Array();
		while(true){
			if(i < 0) {
				varray[1].clear();
				break;
			}
			if ( board[i][j] > 0 && board[i][j] != PieceTypeInput ) {
				varray[1].push (new Vector2( i, j ));
			} else {
				if (varray[1].length > 0 && board[i][j] != 0 ) {
					result = true;
				} else {
					varray[1].clear();
				} 
				break;
			}
			
			i --;
		} // left

		// 上に相手の色を確認
		i = (int)key.x ;
		j = (int)(key.y + 1);

		varray[2] = new Array();
		while(true){
			if(j >= board.Length) {
				varray[2].clear();
				break;
			}
			if ( board[i][j] > 0 && board[i][j] != PieceTypeInput ) {
				varray[2].push (new Vector2( i, j ));
			} else {
				if (varray[2].length > 0 && board[i][j] != 0 ) {
					result = true;
				} else {
					varray[2].clear();
				}
				break;
			}
			
			j ++;
		} // up

		// 下に相手の色を確認
		i = (int)key.x;
		j = (int)(key.y - 1);

		varray[3] = new Array();
		while(true){
			if(j < 0) {
				varray[3].clear();
				break;
			}
			if ( board[i][j] > 0 && board[i][j] != PieceTypeInput ) {
				varray[3].push (new Vector2( i, j ));
			} else {
				if (varray[3].length > 0 && board[i][j] != 0 ) {
					result = true;
				} else {
					varray[3].clear();
				}
				break;
			}
			
			j --;
		} // down

		// 右下に相手の色を確認
		i = (int)(key.x + 1);
		j = (int)(key.y + 1);
		
		varray[4] = new Array();
		// The diagonal walks stop as soon as either index leaves the range 0 to 7.
		while(true){
			if(i >= board.Length || j >= board.Length) {
				varray[4].clear();
				break;
			}
			if ( board[i][j] > 0 && board[i][j] != PieceTypeInput ) {
				varray[4].push (new Vector2( i, j ));
			} else {
				if (varray[4].length > 0 && board[i][j] > 0 ) {
					result = true;
					
				} else {
					varray[4].clear();
				}
				break;
			}
			
			j ++;
			i ++;
		} // right up
		
		// 右上に相手の色を確認
		varray[5] = new Array();
		i = (int)(key.x + 1);
		j =	(int)key.y - 1;
		
		while(true){
			
			if(i >= board.Length || j < 0) {
				varray[5].clear();
				break;
			}
			if ( board[i][j] > 0 && board[i][j] != PieceTypeInput ) {
				varray[5].push (new Vector2( i, j ));
			} else {
				if (varray[5].length > 0 && board[i][j] > 0 ) {
					result = true;
					
				} else {
					varray[5].clear();
				}
				break;
			}
			
			i ++;
			j --;
		} // right down
		
		
		
		// 左下に相手の色を確認
		varray[6] = new Array();
		i = (int)(key.x - 1);
		j = (int)(key.y + 1);
		
		while(true){
			
			if(i < 0 || j >= board.Length) {
				
				varray[6].clear();
				break;
			}
			if ( board[i][j] > 0 && board[i][j] != PieceTypeInput ) {
				
				varray[6].push (new Vector2( i, j ));
			} else {
				if (varray[6].length > 0 && board[i][j] > 0 ) {
					
					result = true;
					
				} else {
					
					varray[6].clear();
				}
				break;
			}
			
			i --;
			j ++;
		} // left up
		
		// 左上に相手の色を確認
		varray[7] = new Array();
		i = (int)(key.x - 1);
		j = (int) (key.y - 1);
		
		while(true){
			
			if(i < 0 || j < 0) {
				
				varray[7].clear();
				break;
			}
			if ( board[i][j] > 0 && board[i][j] != PieceTypeInput ) {
				
				varray[7].push (new Vector2( i, j ));
			} else {
				if (varray[7].length > 0 && board[i][j] > 0 ) {
					result = true;
				} else {
					
					varray[7].clear();
				}
				break;
			}
			
			i --;
			j --;
		} // left down
		
		
		// Only lists from directions that closed on an own piece are still filled, so iterating
		// all eight flips exactly the flanked cells.
		if(result) {
			if(updateFlag) {
				foreach( Vector2 item in varray[0] ) {
					PiecePosition = item;
					// Each flipped cell gets an explosion at its board box, takes the mover's
					// value, and has its existing object turned to the new owner's angle.
					ChangePieceTake();
					board[(int)item.x][(int)item.y] = PieceTypeInput;
					owner = board[(int)item.x][(int)item.y];
					if(owner == 1) CharaBoxRot = 180;
					else if(owner == 2) CharaBoxRot = 270;
					else if(owner == 3) CharaBoxRot = 0;
					else if(owner == 4) CharaBoxRot = 90;

					pieceList[(int)item.x,(int)item.y].transform.rotation = Quaternion.AngleAxis(CharaBoxRot  , new Vector3( 0,0,1));
				}
				foreach( Vector2 item in varray[1] ) {
					PiecePosition = item;
					ChangePieceTake();
					board[(int)item.x][(int)item.y] = PieceTypeInput;
					owner = board[(int)item.x][(int)item.y];
					if(owner == 1) CharaBoxRot = 180;
					else if(owner == 2) CharaBoxRot = 270;
					else if(owner == 3) CharaBoxRot = 0;
					else if(owner == 4) CharaBoxRot = 90;
					pieceList[(int)item.x,(int)item.y].transform.rotation = Quaternion.AngleAxis(CharaBoxRot  , new Vector3( 0,0,1));
				}
				foreach( Vector2 item in varray[2] ) {
					PiecePosition = item;
					ChangePieceTake();
					board[(int)item.x][(int)item.y] = PieceTypeInput;
					owner = board[(int)item.x][(int)item.y];
					if(owner == 1) CharaBoxRot = 180;
					else if(owner == 2) CharaBoxRot = 270;
					else if(owner == 3) CharaBoxRot = 0;
					else if(owner == 4) CharaBoxRot = 90;
					pieceList[(int)item.x,(int)item.y].transform.rotation = Quaternion.AngleAxis(CharaBoxRot  , new Vector3( 0,0,1));
				}
				foreach( Vector2 item in varray[3] ) {
					PiecePosition = item;
					ChangePieceTake();
					board[(int)item.x][(int)item.y] = PieceTypeInput;
					owner = board[(int)item.x][(int)item.y];
					if(owner == 1) CharaBoxRot = 180;
					else if(owner == 2) CharaBoxRot = 270;
					else if(owner == 3) CharaBoxRot = 0;
					else if(owner == 4) CharaBoxRot = 90;
					pieceList[(int)item.x,(int)item.y].transform.rotation = Quaternion.AngleAxis(CharaBoxRot  , new Vector3( 0,0,1));
				}
				foreach( Vector2 item in varray[4] ) {
					PiecePosition = item;
					ChangePieceTake();
					board[(int)item.x][(int)item.y] = PieceTypeInput;
					owner = board[(int)item.x][(int)item.y];
					if(owner == 1) CharaBoxRot = 180;
					else if(owner == 2) CharaBoxRot = 270;
					else if(owner == 3) CharaBoxRot = 0;
					else if(owner == 4) CharaBoxRot = 90;
					pieceList[(int)item.x,(int)item.y].transform.rotation = Quaternion.AngleAxis(CharaBoxRot  , new Vector3( 0,0,1));
				}
				foreach( Vector2 item in varray[5] ) {
					PiecePosition = item;
					ChangePieceTake();
					board[(int)item.x][(int)item.y] = PieceTypeInput;
					owner = board[(int)item.x][(int)item.y];
					if(owner == 1) CharaBoxRot = 180;
					else if(owner == 2) CharaBoxRot = 270;
					else if(owner == 3) CharaBoxRot = 0;
					else if(owner == 4) CharaBoxRot = 90;
					pieceList[(int)item.x,(int)item.y].transform.rotation = Quaternion.AngleAxis(CharaBoxRot  , new Vector3( 0,0,1));
				}
				foreach( Vector2 item in varray[6] ) {
					PiecePosition = item;
					ChangePieceTake();
					board[(int)item.x][(int)item.y] = PieceTypeInput;
					owner = board[(int)item.x][(int)item.y];
					if(owner == 1) CharaBoxRot = 180;
					else if(owner == 2) CharaBoxRot = 270;
					else if(owner == 3) CharaBoxRot = 0;
					else if(owner == 4) CharaBoxRot = 90;
					pieceList[(int)item.x,(int)item.y].transform.rotation = Quaternion.AngleAxis(CharaBoxRot  , new Vector3( 0,0,1));
				}
				foreach( Vector2 item in varray[7] ) {
					PiecePosition = item;
					ChangePieceTake();
					board[(int)item.x][(int)item.y] = PieceTypeInput;
					owner = board[(int)item.x][(int)item.y];
					if(owner == 1) CharaBoxRot = 180;
					else if(owner == 2) CharaBoxRot = 270;
					else if(owner == 3) CharaBoxRot = 0;
					else if(owner == 4) CharaBoxRot = 90;
					pieceList[(int)item.x,(int)item.y].transform.rotation = Quaternion.AngleAxis(CharaBoxRot  , new Vector3( 0,0,1));
				} // foreach
				
				Debug.Log("  << Okeru >>  ");
				// Recounting after the flips keeps CountPieceValue current and may start the
				// game-over sequence.
				CountPiece();
				
			} // if(updateFlag)
			
			// A legal move also needs an empty key cell, so callers that write the cell first get
			// false back even though the flips above were done.
			return (board[(int)key.x][(int)key.y] != 0) ? false : true;
		} // if(result)
		
		else return false;
		
	} // updateBoard
	
	//コンピュータ
	public virtual IEnumerator computer(int PieceTypeInput) {

		// An eliminated side passes here without yielding, so PutCheck sees the pass flag as soon
		// as it starts this coroutine.
		if(PieceTypeInput == 2  &&  GameOverPlayer.y == 0)
		{
			print("  PATH!! KuromaruCom  ");
			PATHcount.y = 1 ;
			PlaySE(2);
			yield break;
		}
		else if(PieceTypeInput == 3  &&  GameOverPlayer.z == 0)
		{
			print("  PATH!!  TonCom");
			PATHcount.z = 1 ;
			PlaySE(2);
			yield break;
		}
		else if(PieceTypeInput == 4  &&  GameOverPlayer.w == 0)
		{
			print("  PATH!!  NyanCom");
			PATHcount.w = 1 ;
			PlaySE(2);
			yield break;
		}


		// Weight table indexed [x][y], where higher weights win; side 4 always uses it, and sides
		// 2 and 3 use it when EasySaveData is 1, and it gives 9 to the corners and the centre
		// four.
		int[][] JyungbanList = new int[][]{
			new int[]{9,0,6,5,5,6,0,9} ,
			new int[]{0,0,6,7,7,6,0,0} ,
			new int[]{6,6,7,8,8,7,6,6} ,
			new int[]{5,7,8,9,9,8,7,5} ,
			new int[]{5,7,8,9,9,8,7,5} ,
			new int[]{6,6,7,8,8,7,6,6} ,
			new int[]{0,0,6,7,7,6,0,0} ,
			new int[]{9,0,6,5,5,6,0,9}
		};
		// This alternative table for side 2 gives 0 to the corners and 9 to the cells beside them
		// and to the centre four.
		if(PieceTypeInput == 2  &&  EasySaveData != 1)
		{
			JyungbanList = new int[][]{
				new int[]{0,9,5,8,8,5,9 ,0} ,
				new int[]{9,9,5,7,7,5,9 ,9} ,
				new int[]{5,5,8,5,5,8,5, 5} ,
				new int[]{8,7,5,9,9,5,7 ,8} ,
				new int[]{8,7,5,9,9,5,7 ,8} ,
				new int[]{5,5,8,5,5,8,5, 5} ,
				new int[]{9,9,5,7,7,5,9 ,9} ,
				new int[]{0,9,5,8,8,5,9 ,0} 
			};

			Debug.Log("/////KuroMaru///////");
		}
		else if(PieceTypeInput == 3  &&  EasySaveData != 1)
		{
			// This alternative table for side 3 weighs only the corners, at 9, and every other
			// cell is 0.
			JyungbanList = new int[][]{
				new int[]{9,0,0,0,0,0,0,9} ,
				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{9,0,0,0,0,0,0,9} 
			};
		}
		
		
		// Keeps every legal empty cell that shares the highest weight seen: an equal weight is
		// added and a higher one clears the list first. Because maxScore starts at 0, cells of
		// weight 0 still qualify, so with side 3's corner table a legal corner leaves only corners
		// and otherwise every legal cell remains.
		int maxScore  = 0;
		Array maxPos = new Array();
		
		for( int i = 0; i < board.Length; i ++)
		{
			for( int j = 0; j < board.Length; j ++)
			{
				if(maxScore <= JyungbanList[i][j] &&  board[i][j] == 0 && updateBoard( new Vector2(i,j ), false, PieceTypeInput  )    )
				{
					if(maxScore < JyungbanList[i][j]) maxPos.clear();
					maxScore = JyungbanList[i][j];
					
					maxPos.push (new Vector2( i, j ));
				}
			}
		}
		
		if(maxPos.length >0)
		{
			// Random.Range with int bounds excludes the upper one, giving an index from 0 to
			// maxPos.length - 1, and the rounding calls leave it unchanged.
			int random3 = Mathf.RoundToInt((Mathf.Round( Random.Range(0,maxPos.length))));
			// The cursor finishes gliding in about 0.12 s, before the piece is placed after the
			// 0.5 s wait.
			StartCoroutine(CorsorMov ( (Vector2)maxPos[random3] ) );
			
			
			yield return new WaitForSeconds(0.5f);
			putPiece( (Vector2)maxPos[random3], PieceTypeInput);
		} // if(maxPos.length >0)
		
		else
		{
			// No legal cell was found, so this side records a pass.
			if(PieceTypeInput == 2) PATHcount.y = 1;
			if(PieceTypeInput == 3) PATHcount.z = 1;
			if(PieceTypeInput == 4) PATHcount.w = 1;
			PlaySE(2);

		}
		
	} // computer

	// チップの色を変える。
	public virtual void ChangePieceTake() {
		// Box number is (7 - y) * 8 + x + 1, so cell (0,0) is BordBoxPref57 and (7,7) is
		// BordBoxPref8; the float prints without decimals for these whole values.
		float boxNumber = ((8 - PiecePosition.y) * 8 - 8) + (PiecePosition.x + 1);
		string boxName = "BordBoxPref" + boxNumber;

		GameObject box = GameObject.Find(boxName);
		Vector3 position = box.transform.position;
		// The effect appears at the box's x and z, one unit up.
		position.y = 1;
		GameObject Explode = Instantiate(ExplodeObj, position, Quaternion.identity) as GameObject;

		Explode.SendMessage("ExplodeAnim");
	} // ChangePieceTake

	/// <summary>
	/// Slides the cursor to a cell's board box, found with the same numbering as ChangePieceTake,
	/// keeping the cursor's own height.
	/// </summary>
	public virtual IEnumerator CorsorMov( Vector2 inputPos)
	{
		float boxNumber = ((8 - inputPos.y) * 8 - 8) + (inputPos.x + 1); //x = width   y = height
		string ObjNameTmp = "BordBoxPref" + boxNumber;
		
		GameObject ObjTmp = GameObject.Find(ObjNameTmp);


		Vector3 NewPos = ObjTmp.transform.position;
		NewPos.y = CorsorObj.transform.position.y ;
		
		
		
		
		// Three steps each move x and then z by a third of the gap, with a 0.02 s wait before each
		// half, so the cursor arrives after about 0.12 s.
		int LoopCount = 3;
		
		float xAdd = ( NewPos.x - CorsorObj.transform.position.x)/ LoopCount;
		float zAdd = ( NewPos.z - CorsorObj.transform.position.z)/ LoopCount;

		for (int i = 0; i < LoopCount; i++)
		{
			yield return new WaitForSeconds (0.02f);
			
			Vector3 xb = CorsorObj.transform.position;
			
			xb.x += xAdd;

			CorsorObj.transform.position = xb;

			yield return new WaitForSeconds (0.02f);
			
			Vector3 zb = CorsorObj.transform.position;
			
			zb.z += zAdd;
			
			CorsorObj.transform.position = zb;

		} // for (int i = 0; i < LoopCount; i++)

	} // CorsorMov
	

	// キャラを変更。
	public virtual void CharaChange(int chara) {
		float lMat = 0;
		if(chara == 0) lMat = 0;
		else if(chara == 1) lMat = 0.2f;
		else if(chara == 2) lMat = 0.4f;
		else if(chara == 3) lMat = 0.6f;
	} // CharaChange

	// コマの個数を数える
	public virtual Vector4 CountPiece() {
		// Tallies cells by owner into CountPieceValue, with x for side 1 through w for side 4, and
		// sends the result as PieceCount.
		int White = 0;
		int Black = 0;
		int Ton = 0;
		int Neco = 0;

		int Sum = 0;
		
		for( int i = 0 ; i < board.Length ; i ++ ) {
			for( int j = 0 ; j < board[i].Length ; j ++ ) {
				if(board[i][j] == 1) White ++;
				else if (board[i][j] == 2) Black ++;
				else if (board[i][j] == 3) Ton ++;
				else if (board[i][j] == 4) Neco ++;
			}
		}
		CountPieceValue = new Vector4( White, Black, Ton, Neco);
	
		SendMessage("PieceCount", CountPieceValue  , SendMessageOptions.DontRequireReceiver );


		Sum = White+ Black +Ton + Neco;
		
		// A full board of 64 pieces, or side 1 having no pieces, ends the game in every mode.
		if(Sum == 64 || White == 0) {
			gamestatus = "gameover";
			StartCoroutine ( GameOverEffects() );//ゲームオーバー演出
		
		}
		return CountPieceValue;
	}

	/// <summary>
	/// GameOverFlag is never cleared here, so only the first call acts: touch is disabled at once
	/// and GameOverGUI is sent after 3 s.
	/// </summary>
	public virtual IEnumerator GameOverEffects() {
		if(GameOverFlag == false)
		{
			GameOverFlag = true;
			CameraObj.SendMessage("TouchCheckSwitch", false , SendMessageOptions.DontRequireReceiver );
			yield return new WaitForSeconds(3f);
			
			SendMessage("GameOverGUI" , SendMessageOptions.DontRequireReceiver );
		}
		

	} // GameOverEffects

	/// <summary>
	/// Select 1 plays the placement sound and 2 the pass sound; any other value plays nothing.
	/// </summary>
	public virtual void PlaySE(int Select) {
		if(Select == 1)
			audio.PlayOneShot(SE1);
		
		if(Select == 2)
			audio.PlayOneShot(SE_PATH);
	} // PlaySE

	/// <summary>
	/// Places a setup piece of pieceType with no legality requirement, ignoring cells outside 0 to
	/// 7 and occupied cells.
	/// </summary>
	public virtual void putPieceStart( Vector2 key ) {
		if( key.x < 0 || key.y < 0 || key.x > 7 || key.y > 7) return;
		if( board[(int)key.x][(int)key.y] != 0 ) return;

		board[(int)key.x][(int)key.y] = pieceType;

		// Flanked earlier pieces are flipped here as in a normal move, so the order in which
		// layouts place pieces can change the result.
		bool result = updateBoard( key , true, 0);

		// With Cheater true the object is always created and the board value kept, whatever
		// updateBoard returned.
		bool Cheater = true;
		if(result || Cheater) {			
			Quaternion rot = transform.rotation;
			Vector3 pos = new Vector3(key.x + 0.5f, 0.42f, key.y + 0.5f);
		
			if( pieceType == 1) CharaBoxRot = 180;
			else if( pieceType == 2) CharaBoxRot = -90;
			else if( pieceType == 3) CharaBoxRot = 0;
			else if( pieceType == 4) CharaBoxRot = 90;
			rot = Quaternion.AngleAxis(CharaBoxRot  , new Vector3( 0,0,1));
		
			pieceList[(int)key.x,(int)key.y] = (GameObject) Instantiate(piecePrefab, pos, rot);


			// pieceType is reset to nawPlayer after every setup piece, which is why callers set
			// pieceType again before each call.
			pieceType = nawPlayer;

			if(checkEnablePut() == false && Cheater == false)
			{
				pieceType = nawPlayer;
				if(checkEnablePut() == false && Cheater == false)
				{
					if(nawPlayer == 1) GameOverPlayer.x = 0;
					if(nawPlayer == 2) GameOverPlayer.y = 0;
					if(nawPlayer == 3) GameOverPlayer.z = 0;
					if(nawPlayer == 4) GameOverPlayer.w = 0;
				}
			}


		}
		else board[(int)key.x][(int)key.y] = 0;
	} // putPieceStart

	/// <summary>
	/// Coroutine that lays out a fixed start table for the current mode, indexed [x][y] like board,
	/// placing one piece per second.
	/// </summary>
	public virtual IEnumerator initialBordPosition() {
		int[][] randomTmpZahyou = new int[][]{
			
			new int[]{0,0,0,0,0,0,0,0} ,
			new int[]{0,0,0,0,0,0,0,0} ,
			new int[]{0,0,0,0,0,0,0,0} ,
			new int[]{0,0,0,1,2,0,0,0} ,
			new int[]{0,0,0,2,1,0,0,0} ,
			new int[]{0,0,0,0,0,0,0,0} ,
			new int[]{0,0,0,0,0,0,0,0} ,
			new int[]{0,0,0,0,0,0,0,0} 
			
		};
		if(GameMode == 3) {


			randomTmpZahyou = new int[][]{
				
				new int[]{3,0,0,0,0,0,0,1} ,
				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{0,0,3,0,0,0,0,0} ,
				new int[]{0,0,3,1,2,0,0,0} ,
				new int[]{0,0,0,2,1,0,0,0} ,
				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{2,0,0,0,0,0,0,0} 
				
				
			};
			
		}
		if(GameMode == 4) {
			
			
			randomTmpZahyou = new int[][]{
				

				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{0,0,3,0,0,0,0,0} ,
				new int[]{0,0,3,1,2,0,0,0} ,
				new int[]{0,0,0,2,1,4,0,0} ,
				new int[]{0,0,0,0,0,4,0,0} ,
				new int[]{0,0,0,0,0,0,0,0} ,
				new int[]{0,0,0,0,0,0,0,0} 
				
			};
			
		} // if(GameMode == 4)


		// board now refers to the table itself; each non-zero cell is cleared just before
		// putPieceStart, which would otherwise skip it as occupied.
		board = randomTmpZahyou;

		for( int i = 0 ; i < randomTmpZahyou.Length ; i ++ )
		{
			for( int j = 0 ; j < randomTmpZahyou[i].Length ; j ++ )
			{
				int TypeTmp = randomTmpZahyou[i][j];
				if( TypeTmp == 0 ) continue;

				int PosX = 5;
				int PosY = 5;
				if( i >= 0 && i <= 7 ) PosX = i;
				if( j >= 0 && j <= 7 ) PosY = j;

				board[PosX][PosY] = 0;
				pieceType = TypeTmp;
				putPieceStart( new Vector2( PosX , PosY ));
				yield return new WaitForSeconds(1f);

				Debug.Log("i= " + i + "      j= " + j + "   Type = " + PosX);
			}
		}
	} // initialBordPosition

	/// <summary>
	/// Random.Range with int bounds gives 1 to 4 and picks one of four fixed layouts: two pieces
	/// each for three sides, or two each for four sides.
	/// </summary>
	public virtual void initialBordPositionB() {
		int RandomBoard = Random.Range (1,5);

		// Pieces go down in the listed order, and each call may flip earlier ones, so reordering
		// calls can change the starting position.
		if(GameMode == 3) {
			
			if( RandomBoard == 1)
			{
				pieceType = 1;
				putPieceStart( new Vector2(3 , 4));
				pieceType = 1;
				putPieceStart( new Vector2(4 , 3));
				pieceType = 2;
				putPieceStart( new Vector2(3 , 3));
				pieceType = 2;
				putPieceStart( new Vector2(4 , 4));
				pieceType = 3;
				putPieceStart( new Vector2(2 , 6));
				pieceType = 3;
				putPieceStart( new Vector2(2 , 5));
			}

			else if( RandomBoard == 2)
			{
				pieceType = 1;
				putPieceStart( new Vector2(3 , 3));
				pieceType = 1;
				putPieceStart( new Vector2(4 , 4));
				pieceType = 2;
				putPieceStart( new Vector2(3 , 4));
				pieceType = 2;
				putPieceStart( new Vector2(4 , 3));
				pieceType = 3;
				putPieceStart( new Vector2(2 , 3));
				pieceType = 3;
				putPieceStart( new Vector2(5 , 4));
			}
			
			else if( RandomBoard == 3)

			{
				pieceType = 1;
				putPieceStart( new Vector2(2 , 5));
				pieceType = 1;
				putPieceStart( new Vector2(5 , 5));
				pieceType = 2;
				putPieceStart( new Vector2(3 , 4));
				pieceType = 2;
				putPieceStart( new Vector2(3 , 2));
				pieceType = 3;
				putPieceStart( new Vector2(2 , 3));
				pieceType = 3;
				putPieceStart( new Vector2(4 , 4));
			}
			
			else
			{
				pieceType = 1;
				putPieceStart( new Vector2(2 , 4));
				pieceType = 1;
				putPieceStart( new Vector2(4 , 4));
				pieceType = 2;
				putPieceStart( new Vector2(1 , 3));
				pieceType = 2;
				putPieceStart( new Vector2(2 , 3));
				pieceType = 3;
				putPieceStart( new Vector2(3 , 5));
				pieceType = 3;
				putPieceStart( new Vector2(5 , 5));
			}
		} // if(GameMode == 3) {
		
			if(GameMode == 4) {
			
			if( RandomBoard == 1) 
			{
				pieceType = 1;
				putPieceStart( new Vector2(3 , 4));
				pieceType = 1;
				putPieceStart( new Vector2(4 , 3));
				pieceType = 2;
				putPieceStart( new Vector2(3 , 3));
				pieceType = 2;
				putPieceStart( new Vector2(4 , 4));
				pieceType = 3;
				putPieceStart( new Vector2(2 , 6));
				pieceType = 3;
				putPieceStart( new Vector2(2 , 5));
				pieceType = 4;
				putPieceStart( new Vector2(5 , 1));
				pieceType = 4;
				putPieceStart( new Vector2(5 , 2));
			}
			
			else if( RandomBoard == 2)
			{
				pieceType = 1;
				putPieceStart( new Vector2(4 , 4));
				pieceType = 1;
				putPieceStart( new Vector2(3 , 3));
				pieceType = 2;
				putPieceStart( new Vector2(3 , 4));
				pieceType = 2;
				putPieceStart( new Vector2(4 , 3));
				pieceType = 3;
				putPieceStart( new Vector2(5 , 3));
				pieceType = 3;
				putPieceStart( new Vector2(5 , 2));
				pieceType = 4;
				putPieceStart( new Vector2(2 , 5));
				pieceType = 4;
				putPieceStart( new Vector2(2 , 4));
			}
			
			else if( RandomBoard == 3)
				
			{
				pieceType = 1;
				putPieceStart( new Vector2(4 , 4));
				pieceType = 1;
				putPieceStart( new Vector2(3 , 3));
				pieceType = 2;
				putPieceStart( new Vector2(3 , 4));
				pieceType = 2;
				putPieceStart( new Vector2(4 , 3));
				pieceType = 3;
				putPieceStart( new Vector2(5 , 4));
				pieceType = 3;
				putPieceStart( new Vector2(5 , 2));
				pieceType = 4;
				putPieceStart( new Vector2(2 , 5));
				pieceType = 4;
				putPieceStart( new Vector2(2 , 3));
			}
			
			else
			{
				pieceType = 1;
				putPieceStart( new Vector2(4 , 4));
				pieceType = 1;
				putPieceStart( new Vector2(3 , 3));
				pieceType = 2;
				putPieceStart( new Vector2(3 , 4));
				pieceType = 2;
				putPieceStart( new Vector2(4 , 3));
				pieceType = 3;
				putPieceStart( new Vector2(5 , 4));
				pieceType = 3;
				putPieceStart( new Vector2(5 , 3));
				pieceType = 4;
				putPieceStart( new Vector2(2 , 3));
				pieceType = 4;
				putPieceStart( new Vector2(2 , 4));
			}

		} // if(GameMode == 4)
	} // initialBordPositionB

	/// <summary>
	/// Logs the board as one line per x index from 7 down to 0, each line listing y from 0 to 7.
	/// </summary>
	public virtual void DebugBord()
	{
		for( int i = 0 ; i < board.Length ; i ++ )
		{
			string s = string.Empty;
			int row =  7 - i;
			for( int j = 0 ; j < board[i].Length ; j ++ ) {
				s += " " + board[row][j];
			}
			print (s);
		}
	} // DebugBord

	/// <summary>
	/// Both branches visit cells row by row from y = 7 down to 0 and x from 0 to 7, then save box
	/// visibility and send GameOverGUI_C after 2 s.
	/// </summary>
	public virtual IEnumerator GameOverAnimation(int winValue)
	{

		// For 1 or 2, every piece of sides 2 to 4 vanishes one per 0.5 s, then each side-1 piece
		// explodes and both it and its board box are hidden.
		if(winValue == 1 || winValue == 2) //White
		{
			for(int i = 0 ; i < board.Length ; i ++ ) 
			{
				for(int j = 0 ; j < board[i].Length ; j ++ )
				{
					if((board[j][7-i] != 0) && (board[j][7-i] != 1))
					{
						pieceList[j,7-i].renderer.enabled = false ;
						audio.PlayOneShot(SE_PATH);
						yield return new WaitForSeconds(0.5f);
					}
				} // for(int j = 0 ; j < board[i].Length ; j ++ )
			} // for(int i = 0 ; i < board.Length ; i ++ )

			yield return new WaitForSeconds (2f);
			
			audio.PlayOneShot(SE1);
			
			for(int i = 0 ; i < board.Length ; i ++ ) 
			{
				for(int j = 0 ; j < board[i].Length ; j ++ ) 
				{
					if(board[j][7-i] == 1)
					{
						Vector3 position = pieceList[j,7-i].transform.position;
						position.y = 1; 
						GameObject Explode = Instantiate(ExplodeObj, position, Quaternion.identity) as GameObject;
						Explode.SendMessage("ExplodeAnim");
						
						// FindBox counts rows down from y = 7, so passing i reaches the box of
						// cell (j, 7 - i): for cell (2,5), i is 2 and the box is 2 + 1 + 16 = 19,
						// the same one ChangePieceTake finds.
						GameObject FindBoard = FindBox(new Vector2(j ,i));
						print (new Vector2(j ,i));
						pieceList[j,7-i].renderer.enabled = false ;
						FindBoard.renderer.enabled = false;
					}
				} // for
			} // for
		} // if(winValue == 1 || winValue == 2)

		else if(winValue == 3) //Black
		{
			// For 3, side-1 pieces vanish one per 0.5 s, then every other piece explodes and is
			// hidden while its board box is shown again.
			for(int i = 0 ; i < board.Length ; i ++ ) 
			{
				for(int j = 0 ; j < board[i].Length ; j ++ )
				{
					if(board[j][7-i] != 0 )
					{
						if(board[j][7-i] == 1)
						{
							pieceList[j,7-i].renderer.enabled = false ;
							audio.PlayOneShot(SE_PATH);
							yield return new WaitForSeconds(0.5f);
						} // if(board[j][7-i] == 1)
					} // if(board[j][7-i] != 0 )
				} // for(int j = 0 ; j < board[i].Length ; j ++ )
			} // for(int i = 0 ; i < board.Length ; i ++ )

			yield return new WaitForSeconds (2f);
			audio.PlayOneShot(SE1);
			
			for(int i = 0 ; i < board.Length ; i ++ ) 
			{
				for(int j = 0 ; j < board[i].Length ; j ++ ) 
				{
					if(board[j][7-i] != 1 && board[j][7-i] != 0)
					{
						Vector3 position = pieceList[j,7-i].transform.position;
						position.y = 1; 
						GameObject Explode = Instantiate(ExplodeObj, position, Quaternion.identity) as GameObject;
						Explode.SendMessage("ExplodeAnim");
						
						GameObject FindBoard = FindBox(new Vector2(j ,i));
						print (new Vector2(j ,i));
						pieceList[j,7-i].renderer.enabled = false ;
						FindBoard.renderer.enabled = true;
					}
				} // for
			} // for
		} // else if(winValue == 3) //Black

		// The box visibility left by the animation is stored before the final message is sent.
		SaveDate();
		yield return new WaitForSeconds(2f);
		SendMessage("GameOverGUI_C" , SendMessageOptions.DontRequireReceiver );
	} // GameOverAnimation


	/// <summary>
	/// Counts hidden board boxes; when all 64 are hidden the stage counts as complete and progress
	/// is saved.
	/// </summary>
	public virtual void CompleteCheck()
	{
		

		int hiddenBoxes = 0;
		for(int i = 0 ; i < 64 ; i ++ ) 
		{
			GameObject Obj = FindBoxSimple( i + 1 );
			if(!(Obj.renderer.enabled))
			{
				hiddenBoxes ++;
				// ClearStage is wrapped back to 0 once it has reached AllClearStage.
				if(ClearStage >= AllClearStage) ClearStage = 0;
			}
		} // for
		
		
		if(hiddenBoxes == 64)
		{
			PlayerPrefs.SetInt("CompleteCheck", 1);
			ClearStage ++ ;
			// With AllClearStage 31 the threshold is 30: completing at 29 raises it to 30, which
			// resets it to 0 and sets the all-clear flags.
			if(ClearStage >= (AllClearStage - 1) )
			{
				ClearStage = 0;
				AllClearCheck = 1;
				PlayerPrefs.SetInt("AllCompleteCheck", 1);
			} // if
			else PlayerPrefs.SetInt("AllCompleteCheck", 0);
			
			// Completing a stage saves all 64 boxes as shown again for the next stage.
			SaveDateComplet();
		} //if
		else 
		{
			PlayerPrefs.SetInt("CompleteCheck", 0);
		} //else
	} // CompleteCheck
	
	public virtual GameObject FindBox( Vector2 inputKey )
	{

		
		// Box number is x + 1 + y * 8 with y counted from the top row, so (2,2) gives
		// BordBoxPref19.
		float boxNumber =  inputKey.x + 1 + (inputKey.y*8);	
		
		string boxName = "BordBoxPref" + boxNumber;
		
		GameObject box = GameObject.Find(boxName);
		
		Debug.Log(boxName);
		
		
		return box;
	} // FindBox

public virtual GameObject FindBoxSimple( int boxNumber )
{
	
	// Every name from BordBoxPref1 to BordBoxPref64 must exist in the scene, since callers use the
	// result directly.
	string boxName = "BordBoxPref" + boxNumber;
	
	GameObject box = GameObject.Find(boxName);
	
	Debug.Log(boxName);
	
	
	return box;
} // FindBoxSimple

public virtual void SaveDate()
{
	// Stores 1 for a hidden box and 0 for a shown one under BordBoxSet0 to BordBoxSet63, where key
	// i holds box i + 1, together with ClearStage.
	int [] Saveboard = new int[64] ;
	
	for(int i = 0 ; i < 64 ; i ++ ) 
	{
		GameObject Obj = FindBoxSimple( i + 1 );
		
		if(Obj.renderer.enabled)
		{
			Saveboard[i] = 0;
		}
		else
		{
			Saveboard[i] = 1;
		}
	} // for
	
	for(int i = 0 ; i < 64 ; i ++ ) 
	{
		PlayerPrefs.SetInt("BordBoxSet" + i, Saveboard[i]);
	}
	
	PlayerPrefs.SetInt("ClearStage", ClearStage);
	
} // SaveDate

/// <summary>
/// Saves all 64 boxes as shown, plus ClearStage and AllClearCheck.
/// </summary>
public virtual void SaveDateComplet()
{
	int [] Saveboard = new int[64] ;
	
	for(int i = 0 ; i < 64 ; i ++ ) 
	{
		GameObject Obj = FindBoxSimple( i + 1 );
		Saveboard[i] = 0;
	} // for
	
	for(int i = 0 ; i < 64 ; i ++ ) 
	{
		PlayerPrefs.SetInt("BordBoxSet" + i, Saveboard[i]);
	}
	
	PlayerPrefs.SetInt("ClearStage", ClearStage);
	PlayerPrefs.SetInt("AllClearCheck", AllClearCheck);
} // SaveDateComplet

/// <summary>
/// A missing key reads as 0 from PlayerPrefs.GetInt, so with no saved data every box is shown and
/// ClearStage starts at 0.
/// </summary>
public virtual void LoadDateAndSet()
{
	int [] Saveboard = new int[64] ;
	for(int i = 0 ; i < 64 ; i ++ ) 
	{
		Saveboard[i] = PlayerPrefs.GetInt("BordBoxSet" + i);
	}
	
	if(Saveboard[0] != null)
	{
		
		for(int i = 0 ; i < 64 ; i ++ ) 
		{
			GameObject Obj = FindBoxSimple( i + 1 );
			
			// 0 shows the box and any other value hides it, the reverse of the mapping SaveDate
			// writes.
			if(Saveboard[i] == 0)
				Obj.renderer.enabled = true;
			else
				Obj.renderer.enabled = false;
		}
	}
	
	ClearStage = PlayerPrefs.GetInt("ClearStage");
	if(ClearStage == null) ClearStage = 0;
	// The stage number sent to the game-over image is 1-based, so ClearStage 0 sends 1.
	GameOverImageIta.SendMessage("SetGameOverImage" , ClearStage + 1 ,SendMessageOptions.DontRequireReceiver );
	
	AllClearCheck = PlayerPrefs.GetInt("AllClearCheck");
	
	HintSaveData = PlayerPrefs.GetInt("HintSaveData");
	EasySaveData = PlayerPrefs.GetInt("EasySaveData");
	ScreenSize = PlayerPrefs.GetFloat("ScreenSize");
	// Any stored value below 70, including 0 from a missing key, falls back to 77.
	if(ScreenSize >= 70.0f){}
	else ScreenSize = 77f;
	
	CameraObj.camera.fieldOfView = ScreenSize ;
	
	
	print ("ScreenSize  = " + ScreenSize);
} // LoadDateAndSet

/// <summary>
/// Applies a new hint setting and redraws the markers at once; the value is not written to
/// PlayerPrefs here.
/// </summary>
public virtual void HintChange(int inputHintChangeValue)
{
	HintSaveData = inputHintChangeValue;
	HintCheck();
}// HintChange

/// <summary>
/// Takes effect at the next computer turn, which reads EasySaveData when choosing a weight table;
/// the value is not saved here.
/// </summary>
public virtual void EasyChange(int inputEasyChangeValue)
{
	EasySaveData = inputEasyChangeValue;
}// EasyChange

	public virtual void Main() {
	}

} // class MainControl
