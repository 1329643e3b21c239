/*
 * A delayed, cancellable hint arrow. Reset stores two cells, enables the component and starts a
 * coroutine. After the board's hint delay, that coroutine reads the pieces now in those cells,
 * aims the arrow from A to B, starts the bounce animation and highlights the potential match.
 * While enabled, Update nudges the two pieces toward each other by the change in
 * DisplacementOfThePieces. Hide, and the movement event for either piece, undo that nudge with
 * MoveTo(0) before freezing the pieces, so the pieces end where they started.
 */
using UnityEngine;

/// <summary>
/// Hint Effect shows a subtle bouncing arrow over both pieces
/// which can be swapped to make a match.  It should update
/// only when the swapping pieces have moved and be hidden
/// the instant they do move.  It will not reappear until
/// Reset() is called.
/// </summary>
public class HintEffect : MonoBehaviour
{
    private const string BounceParam = "Bounce";

    // our kept references to cells.
    private Bejeweled.View.ViewCell CellA;
    private Bejeweled.View.ViewCell CellB;

    // our kept references to pieces.
    private Bejeweled.View.ViewPiece PieceA;
    private Bejeweled.View.ViewPiece PieceB;

    // should we move the pieces independently?
    private bool PieceAMovementAllowed;
    private bool PieceBMovementAllowed;

    // pieces to highlight as a match
    private System.Collections.Generic.IEnumerable<Bejeweled.View.ViewPiece> PotentialMatch;

    // a direction vector representing the direction of match
    private Vector3 FromAToB;

    // for smooth motion of the pieces relative to the arrow
    public float DisplacementOfThePieces = 0.25f;
    /// <summary>
    /// This is the last value applied to the pieces. MoveTo moves them only by the difference from
    /// it, so a return to 0 undoes every earlier offset.
    /// </summary>
    private float LastDisplacementOfThePieces;

    // our animator
    private Animator Controller;

    // initialize references and override properties
    void Awake()
    {
        // make visually disappear
        enabled = false;

        // hold onto our animator
        Controller = GetComponent<Animator>();

        PieceAMovementAllowed = false;
        PieceBMovementAllowed = false;

        // listen for event
        Bejeweled.App.Instance.EventManager.RegisterListenerForEvent<Bejeweled.Events.BeginPieceMovement>(PieceBeganMoving);
    }

    /// <summary>
    /// Pairs with the registration in Awake, so the listener lives exactly as long as this
    /// component.
    /// </summary>
    void OnDestroy()
    {
        // Unregister ourselves from the event.
        Bejeweled.App.Instance.EventManager.UnregisterListenerForEvent<Bejeweled.Events.BeginPieceMovement>(PieceBeganMoving);
    }

    // place the arrow between pieces A and B aiming A towards B
    private void PointAt(Bejeweled.View.ViewPiece pieceA, Bejeweled.View.ViewPiece pieceB)
    {
        FromAToB = pieceB.transform.position - pieceA.transform.position;
        // If B is within 0.01 of A, the arrow points straight down instead of normalizing a
        // near-zero vector.
        if (FromAToB.magnitude < 0.01f) { FromAToB = Vector3.down; } // in the event the pieces are at the same position
        FromAToB.Normalize();
        // Rotates the local +X axis onto FromAToB; for B directly below A this is -90 degrees
        // about Z.
        transform.rotation = Quaternion.FromToRotation(Vector3.right, FromAToB);
    }

    // each frame, bounce the arrow and apply anim to the pieces
    void Update()
    {
        // Runs only while enabled. With both movement flags false it only refreshes the cached
        // displacement.
        MoveTo(DisplacementOfThePieces);
    }

    private void MoveTo(float newDisplacement)
    {
        // Example: last 0.25 and new 0.1 give -0.15, so each piece moves 0.15 back away from the
        // other.
        float displacementDifference = newDisplacement - LastDisplacementOfThePieces;

        if (displacementDifference != 0f)
        {
            // displace the pieces...
            if (PieceA != null && PieceAMovementAllowed) { PieceA.transform.position += FromAToB * displacementDifference; }
            // B moves opposite to A, so the two close in on each other by the same amount.
            if (PieceB != null && PieceBMovementAllowed) { PieceB.transform.position += -FromAToB * displacementDifference; }

            // cache the displacement for next time
            LastDisplacementOfThePieces = newDisplacement;
        }
    }

    /// <summary>
    /// Interrupt the current hint such that it does not show up again until reset.
    /// </summary>
    public void Hide()
    {
        // Runs before Reset clears PieceA and PieceB, so the offset is removed from the previous
        // pieces.
        EndHint(PieceA, PieceB, PotentialMatch);
        // The string overload is needed to stop a coroutine that was started by name.
        StopCoroutine("ResetCoroutine");
    }

    /// <summary>
    /// Resets the state of the hint as though the arrow will start displaying on these
    /// cells.  This can be used to initialize the hint after a delay.
    /// </summary>
    /// <param name="cellA">First Cell</param>
    /// <param name="cellB">Second Cell</param>
    /// <param name="potentialMatch">A list of potential pieces that could match</param>
    public void Reset(Bejeweled.View.ViewCell cellA,
                      Bejeweled.View.ViewCell cellB,
                      System.Collections.Generic.IEnumerable<Bejeweled.View.ViewPiece> potentialMatch)
    {
        Hide();
        // Enabled during the delay so Update keeps the displacement cache current; the pieces do
        // not move because both flags are still false.
        enabled = true;
        CellA = cellA;
        CellB = cellB;
        PieceA = null;
        PieceB = null;
        PotentialMatch = potentialMatch;

        StartCoroutine("ResetCoroutine");
    }

    private System.Collections.IEnumerator ResetCoroutine()
    {
        // The pieces are read after the wait, so a piece that settled into either cell during the
        // delay is the one hinted; an empty cell leaves its piece null.
        yield return new WaitForSeconds(Bejeweled.View.BoardProperties.Instance.HintDelayTime);
        PieceA = CellA.Piece;
        PieceB = CellB.Piece;
        BeginHint(PieceA, PieceB, PotentialMatch);
    }

    // end a hint
    private void EndHint(Bejeweled.View.ViewPiece pieceA, Bejeweled.View.ViewPiece pieceB, System.Collections.Generic.IEnumerable<Bejeweled.View.ViewPiece> potentialMatch)
    {
        // make visually disappear
        enabled = false;
        Controller.SetBool(BounceParam, false);
        // Restores the pieces before the flags drop; in the other order the offset would stay on
        // the pieces.
        MoveTo(0f);
        PieceAMovementAllowed = false;
        PieceBMovementAllowed = false;

        // disable highlighted pieces
        if (potentialMatch != null)
        {
            // Clears highlights on the list passed in, which Hide supplies as the previous match.
            foreach (var piece in potentialMatch)
            {
                if (piece != null)
                {
                    piece.SetHintHilighted(false);
                }
            }
        }
    }

    // start a hint
    private void BeginHint(Bejeweled.View.ViewPiece pieceA, Bejeweled.View.ViewPiece pieceB, System.Collections.Generic.IEnumerable<Bejeweled.View.ViewPiece> potentialMatch)
    {
        // Zeroes the cached displacement while both flags are still false, so the first Update
        // offsets the pieces from their resting spot.
        MoveTo(0f);
        Controller.SetBool(BounceParam, true);

        // point the arrow
        if (pieceA != null && pieceB != null)
        {
            // If either piece is null, the arrow keeps its old place and rotation, though bouncing
            // and highlighting still start.
            PieceAMovementAllowed = true;
            PieceBMovementAllowed = true;
            transform.position = pieceA.transform.position;
            PointAt(pieceA, pieceB);
        }

        // highlight the right pieces
        if (potentialMatch != null)
        {
            foreach (var piece in potentialMatch)
            {
                if (piece != null)
                {
                    piece.SetHintHilighted(true);
                }
            }
        }
    }

    // call this when any piece moves the specified piece
    private void PieceBeganMoving(Bejeweled.Events.BeginPieceMovement param)
    {
		if(param.piece == null) //Should never be true
			return;
	    // Either piece moving restores and freezes both pieces; the bounce animation and
	    // highlights stay until Hide.
	    if (PieceA != null && param.piece == PieceA)
        {
            MoveTo(0f);
            PieceAMovementAllowed = false;
            PieceBMovementAllowed = false;
        }
        else if (PieceB != null && param.piece == PieceB)
        {
            MoveTo(0f);
            PieceAMovementAllowed = false;
            PieceBMovementAllowed = false;
        }
    }
}
