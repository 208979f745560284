using System.Collections;
using UnityEngine;

/// <summary>
/// Base of everything that moves one cell a turn (Player and Enemy): a move is blocked by any
/// collider on blockingLayer, and a blocked move hands what blocked it to OnCantMove.
/// </summary>
public abstract class MovingObject : MonoBehaviour
{
    public float moveTime = 0.1f;           //Time it takes to move one cell, in seconds.
    public LayerMask blockingLayer;         //Layer on which collision is checked.

    private BoxCollider2D boxCollider;
    private Rigidbody2D rb2D;

    protected virtual void Start()
    {
        boxCollider = GetComponent<BoxCollider2D>();
        rb2D = GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// Casts a line to the cell xDir, yDir away with its own collider off, so that it doesn't hit
    /// itself. Where nothing is hit, it starts moving there and returns true.
    /// </summary>
    protected bool Move(int xDir, int yDir, out RaycastHit2D hit)
    {
        Vector2 start = transform.position;
        Vector2 end = start + new Vector2(xDir, yDir);

        boxCollider.enabled = false;
        hit = Physics2D.Linecast(start, end, blockingLayer);
        boxCollider.enabled = true;

        if (hit.transform == null)
        {
            StartCoroutine(SmoothMovement(end));
            return true;
        }
        return false;
    }

    //Moves through the rigidbody toward end a little each frame until it stands on it.
    protected IEnumerator SmoothMovement(Vector3 end)
    {
        float sqrRemainingDistance = (transform.position - end).sqrMagnitude;
        while (sqrRemainingDistance > float.Epsilon)
        {
            Vector3 newPosition = Vector3.MoveTowards(rb2D.position, end, Time.deltaTime / moveTime);
            rb2D.MovePosition(newPosition);
            sqrRemainingDistance = (transform.position - end).sqrMagnitude;
            yield return null;
        }
    }

    protected virtual void AttemptMove<T>(ref int xDir, ref int yDir) where T : Component
    {
        RaycastHit2D hit;
        bool canMove = Move(xDir, yDir, out hit);

        if (hit.transform == null)
            return;

        //Only something that has a T is handed on: a Wall for AttemptMove<Wall>, and so on.
        T hitComponent = hit.transform.GetComponent<T>();
        if (!canMove && hitComponent != null)
            OnCantMove(hitComponent, ref xDir, ref yDir);
    }

    protected abstract void OnCantMove<T>(T component, ref int xDir, ref int yDir) where T : Component;
}
