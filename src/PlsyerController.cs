/*
 * Moves the player horizontally from the Horizontal axis, turns the sprite to face the direction
 * of travel and passes the input magnitude to the animator as Speed.
 */
using UnityEngine;

public class PlsyerController : MonoBehaviour
{
    [SerializeField] private float moveSpeed = 1f; 
    [SerializeField] private float dashSpeed = 2f;   

    private Rigidbody2D rb;
    private SpriteRenderer sr;
    private Animator animator;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        float input = Input.GetAxisRaw("Horizontal"); // A/D, ←/→

        // Shiftキーでダッシュ
        if (Input.GetKey(KeyCode.LeftShift))
            input *= 1.5f;

        // 移動
        rb.velocity = new Vector2(input * moveSpeed, rb.velocity.y);

        // 向き変更
        if (sr != null)
        {
            if (input > 0)
                sr.flipX = false;
            else if (input < 0)
                sr.flipX = true;
        }

        // アニメーション速度調整
        if (animator != null)
            animator.SetFloat("Speed", Mathf.Abs(input));
    }
}
