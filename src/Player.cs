using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each turn with directional input costs 1 HP. Food and soda pickups add HP back through the same
/// Status call.
/// </summary>
public class Player : MovingObject {

	public float restartLevelDelay = 1f;		//Delay time in seconds to restart level.

	private Vector2 touchOrigin = -Vector2.one;	//Used to store location of screen touch origin for mobile controls.

	//Audio
	public AudioClip moveSound1;				//1 of 2 Audio clips to play when player moves.
	public AudioClip moveSound2;				//2 of 2 Audio clips to play when player moves.
	public AudioClip eatSound1;					//1 of 2 Audio clips to play when player collects a food object.
	public AudioClip eatSound2;					//2 of 2 Audio clips to play when player collects a food object.
	public AudioClip drinkSound1;				//1 of 2 Audio clips to play when player collects a soda object.
	public AudioClip drinkSound2;				//2 of 2 Audio clips to play when player collects a soda object.
	public AudioClip gameOverSound;				//Audio clip to play when player dies.

	private Animator animator;					//Used to store a reference to the Player's animator component.
	private int pointsPerFood = 20;                //Number of points to add to player hp when picking up a food object.
	private int pointsPerSoda = 10;                //Number of points to add to player hp when picking up a soda object.

	//Start overrides the Start function of MovingObject
	protected override void Start ()
	{
		//Get a component reference to the Player's animator component
		animator = GetComponent<Animator>();

		//Call the Start function of the MovingObject base class.
		base.Start ();
	}		


	/// <summary>
	/// Input is read only while playersTurn is true. AttemptMove clears that flag, so one key press
	/// yields at most one turn.
	/// </summary>
	private void Update ()
	{
		//Check if it's not the player's turn, in that case we're not going to do anything and we return.
		if(!GameManager.instance.playersTurn) return;

		//basic keyboard input.
		int horizontal = 0;  	//Used to store the horizontal move direction.
		int vertical = 0;		//Used to store the vertical move direction.

		//Get input from the input manager, round it to an integer and store in horizontal to set x axis move direction
		horizontal = (int) (Input.GetAxisRaw ("Horizontal"));

		//Get input from the input manager, round it to an integer and store in vertical to set y axis move direction
		vertical = (int) (Input.GetAxisRaw ("Vertical"));

		//Check if player try two direction move, if they want to use one direction
		//Basic moving
		if (horizontal != 0) {
			// Horizontal wins when both axes are held, so the player never moves diagonally.
			vertical = 0;
		}

		//Check and attempt move
		if(horizontal != 0 || vertical != 0)
		{
			// All three attempts run in order with the same direction. The hit handlers receive it
			// by ref and may change it before the next attempt reads it.
			AttemptMove<Wall> (ref horizontal, ref vertical);
			AttemptMove<Chest> (ref horizontal, ref vertical);
			AttemptMove<Enemy> (ref horizontal, ref vertical);
			// The HP cost applies even when the move was blocked. It runs after the
			// CheckIfGameOver calls inside AttemptMove, so a drop to zero here is caught at the
			// next check.
			Status.instance.PlayerHPBar (-1);

		}
	}

	//AttemptMove overrides the AttemptMove function in the base class MovingObject
	//AttemptMove takes a generic parameter T which for Player will be of the type Wall, it also takes integers for x and y direction to move in.
	protected override void AttemptMove <T> (ref int xDir, ref int yDir)
	{
		//Call the AttemptMove method of the base class, passing in the component T (in this case Wall) and x and y direction to move.
		base.AttemptMove <T> (ref xDir, ref yDir);

		RaycastHit2D hit;

		//Hit will store whatever our linecast hits when Move is called.
		if (Move (xDir, yDir, out hit)) 
		{
			//Call RandomizeSfx of SoundManager to play the move sound, passing in two audio clips to choose from.
			SoundManager.instance.RandomizeSfx (moveSound1, moveSound2);
		}

		//Since the player has moved and lost hp, check if the game has ended.
		CheckIfGameOver ();

		//Set the playersTurn boolean of GameManager to false now that players turn is over.
		GameManager.instance.playersTurn = false;
	}

	//OnTriggerEnter2D is sent when another object enters a trigger collider attached to this object (2D physics only)
	private void OnTriggerEnter2D (Collider2D other)
	{
		//Check if the tag of the trigger collided with the player is Exit.
		if(other.tag == "Exit")
		{
			//Invoke the Restart function to start the next level
			Invoke ("Restart", restartLevelDelay);

			//Disable the player object since level is over.
			enabled = false;
		}

		//Check if the tag of the trigger collided with is Food.
		else if(other.tag == "Food")
		{
			//Add pointsPerFood to the players current food total.
            Status.instance.PlayerHPBar(pointsPerFood);

			//Call the RandomizeSfx function of SoundManager and pass in two eating sounds to choose between to play the eating sound effect.
			SoundManager.instance.RandomizeSfx (eatSound1, eatSound2);

			//Disable the food object the player collided with.
			other.gameObject.SetActive (false);
		}

		//Check if the tag of the trigger collided with is Soda.
		else if(other.tag == "Soda")
		{
			//Add pointsPerSoda to players food points total
			Status.instance.PlayerHPBar(pointsPerSoda);

			//Call the RandomizeSfx function of SoundManager and pass in two drinking sounds to choose between to play the drinking sound effect.
			SoundManager.instance.RandomizeSfx (drinkSound1, drinkSound2);

			//Disable the soda object the player collided with.
			other.gameObject.SetActive (false);

		}
	}


	//OnCantMove overrides the abstract function OnCantMove in MovingObject.
	//It takes a generic parameter T which in the case of Player is a Wall which the player can attack and destroy.
	protected override void OnCantMove <T> (T component, ref int xDir, ref int yDir)
	{
		//attack
		if (component as Wall) 
		{
			Wall hitWall = (component as Wall);

			// Damage is read from Status at the moment of the hit, and the direction is passed on
			// by ref.
			hitWall.DamageWall (Status.instance.dmg, ref xDir, ref yDir);
			animator.SetTrigger ("playerAttack");
		}

		else if (component as Chest)
		{
			Chest hitChest = (component as Chest);
			hitChest.DamageChest (Status.instance.dmg, ref xDir, ref yDir);
			animator.SetTrigger ("playerAttack");
		}

		else
		{
			// This branch handles any T that is neither Wall nor Chest; Update only sends Enemy
			// here.
			Enemy hitEnemy = (component as Enemy);
			// The enemy is passed both as the call target and as an argument.
			hitEnemy.DamageEnemy (Status.instance.dmg, hitEnemy , ref xDir, ref yDir);
			animator.SetTrigger ("playerAttack");
		}


	}

	//Restart reloads the scene when called.
	private void Restart ()
	{
		// Reloads the scene at the current index, which rebuilds the level from scratch.
		Application.LoadLevel (Application.loadedLevel);
	}

	//LoseHealth is called when an enemy attacks the player.
	//It takes a parameter loss which specifies how many points to lose.
	public void LoseHealth (int loss)
	{
		//Set the trigger for the player animator to transition to the playerHit animation.
		animator.SetTrigger ("playerHit");

		//Subtract lost hp from the players total.
		Status.instance.PlayerHPBar (-1 * loss);

		//Check to see if the game has ended.
		CheckIfGameOver ();
	}
		
	//CheckIfGameOver checks if the player is out of hp and if so, ends the game.
	private void CheckIfGameOver ()
	{
		//Check if hp is less than or equal to zero.
        if (Status.instance.HP <= 0)
		{

			//Set isGameOver of GameManager to true
			GameManager.instance.isGameOver = true;

			//Call the PlaySingle function of SoundManager to play the game over sound.
			SoundManager.instance.PlaySingle (gameOverSound);

			// Background music stops after the game-over clip starts, so only that clip is heard.
			SoundManager.instance.musicSource.Stop ();

			// GameOver runs last, once isGameOver is set and the sounds have been handled.
			GameManager.instance.GameOver ();
		}
	}
}
