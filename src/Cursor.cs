/*
 * Each frame, this script moves the object toward the height band of the row selected by the
 * static PStroka, and snaps it to that row's fixed position once it crosses the band edge. Row n's
 * band runs from LineLimitn to LineLimitn + 0.11. Below the band it translates along local back,
 * and above it along local forward. The crossing checks test world y, so they assume a local back
 * move raises y. Inside the band nothing moves.
 */
using UnityEngine;

public class Cursor : MonoBehaviour {
    /// <summary>
    /// This value is static, so every Cursor instance and any other script share one selected row
    /// (1 to 5). Any other value leaves the object still.
    /// </summary>
    public static int PStroka;
    /// <summary>
    /// This is a per-instance copy of PStroka, refreshed at the start of each Update.
    /// </summary>
    public int OStroka;
	
    private float Y;
    public float Speed;
		
    /// <summary>
    /// Each limit is the lower edge of its row's band, and the upper edge is the limit plus 0.11.
    /// For example, with LineLimit2 = 1.0 the object rests anywhere with 1.0 &lt;= y &lt;= 1.11.
    /// </summary>
    public float LineLimit1;
    public float LineLimit2;
    public float LineLimit3;
    public float LineLimit4;
    public float LineLimit5;

    /// <summary>
    /// These are the exact world positions that each row snaps to. Snapping replaces x and z as
    /// well as y.
    /// </summary>
    public Vector3 SnapPosition1;
    public Vector3 SnapPosition2;
    public Vector3 SnapPosition3;
    public Vector3 SnapPosition4;
    public Vector3 SnapPosition5;
	
	
	
    void Start () {
        // Each instance's Start resets the shared row to 1, so a value set before this runs is
        // overwritten.
        PStroka = 1;
    }
	
    void Update () {
        OStroka = PStroka;
        // Y is sampled before moving; the snap checks below test the height after the move.
        Y = transform.position.y;
		
        if (PStroka == 1)
        {
            // Example: with LineLimit1 = 1.0 and Y = 0.95, the object steps back. If the new y is
            // 1.02, it passes the >= 1.0 check and jumps to SnapPosition1.
            if (Y < LineLimit1)
            {
                transform.Translate(Vector3.back * Time.deltaTime * Speed);
                if (transform.position.y >= LineLimit1)
                {
                    transform.position = SnapPosition1;
                }
            }
				
            // Both branches test the pre-move Y, so at most one of them runs per frame.
            if (Y > LineLimit1 + 0.11f)
            {
                transform.Translate(Vector3.forward * Time.deltaTime * Speed);
                if (transform.position.y <= LineLimit1 + 0.11f)
                {
                    transform.position = SnapPosition1;
                }
            }
        }
		
        if (PStroka == 2)
        {
            if (Y < LineLimit2)
            {
                transform.Translate(Vector3.back * Time.deltaTime * Speed);
                if (transform.position.y >= LineLimit2)
                {
                    transform.position = SnapPosition2;
                }
            }

            if (Y > LineLimit2 + 0.11f)
            {
                transform.Translate(Vector3.forward * Time.deltaTime * Speed);
                if (transform.position.y <= LineLimit2 + 0.11f)
                {
                    transform.position = SnapPosition2;
                }
            }
        }
		
        if (PStroka == 3)
        {
            if (Y < LineLimit3)
            {
                transform.Translate(Vector3.back * Time.deltaTime * Speed);
                if (transform.position.y >= LineLimit3)
                {
                    transform.position = SnapPosition3;
                }
            }

            if (Y > LineLimit3 + 0.11f)
            {
                transform.Translate(Vector3.forward * Time.deltaTime * Speed);
                if (transform.position.y <= LineLimit3 + 0.11f)
                {
                    transform.position = SnapPosition3;
                }
            }
        }
		
        if (PStroka == 4)
        {
            if (Y < LineLimit4)
            {
                transform.Translate(Vector3.back * Time.deltaTime * Speed);
                if (transform.position.y >= LineLimit4)
                {
                    transform.position = SnapPosition4;
                }
            }

            if (Y > LineLimit4 + 0.11f)
            {
                transform.Translate(Vector3.forward * Time.deltaTime * Speed);
                if (transform.position.y <= LineLimit4 + 0.11f)
                {
                    transform.position = SnapPosition4;
                }
            }
        }
		
        if (PStroka == 5)
        {
            if (Y < LineLimit5)
            {
                transform.Translate(Vector3.back * Time.deltaTime * Speed);
                if (transform.position.y >= LineLimit5)
                {
                    transform.position = SnapPosition5;
                }
            }

            if (Y > LineLimit5 + 0.11f)
            {
                transform.Translate(Vector3.forward * Time.deltaTime * Speed);
                if (transform.position.y <= LineLimit5 + 0.11f)
                {
                    transform.position = SnapPosition5;
                }
            }
        }
    }
}
