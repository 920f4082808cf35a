/*
 * Loops the player through a chain of stages: when the first player crosses the right or left
 * edge, both players jump back by a fixed offset and the stage counter rises or resets depending
 * on a random flipped flag. Replacement re-rolls that flag, flips one random poster on its Y axis
 * when it is set, and swaps the background sprite; stage 9 with x past 22 loads EndScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagement : MonoBehaviour
{
    [SerializeField] GameObject[] playerObje;
    [SerializeField] SpriteRenderer[] poster;
    [SerializeField] SpriteRenderer defalutStage;
    [SerializeField] Sprite[] no_stage;

    private int rand;
    private int stage;
    private bool flipped;

    void Start()
    {
        defalutStage = GetComponent<SpriteRenderer>();
        Application.targetFrameRate = 60;
        Replacement();
    }

    void Update()
    {
        // プレイヤー1が右端を超えたらループ
        if (playerObje[0].transform.position.x > 8f && stage < 9)
        {
            // Right-edge wrapping stops at stage 9, so the player can walk on to x 22 and trigger
            // the end scene.
            playerObje[0].transform.Translate(-45.3f, 0, 0);
            playerObje[1].transform.Translate(-45.3f, 0, 0);

            if (flipped == false && stage < 10)
                stage++;
            else if (flipped == true)
                stage = 0;

            Replacement();
        }

        // プレイヤー1が左端を超えたらループ
        if (playerObje[0].transform.position.x < -45.33f)
        {
            playerObje[0].transform.Translate(49.3f, 0, 0);
            playerObje[1].transform.Translate(49.3f, 0, 0);

            if (flipped == true && stage < 10)
                stage++;
            else if (flipped == false)
                stage = 0;

            Replacement();
        }

        // ステージ END 到達時、右端に行くとジャンプ
        if (stage == 9 && playerObje[0].transform.position.x > 22f)
        {
            SceneManager.LoadScene("EndScene");
        }
    }

    void Replacement()
    {
        // ランダムに左右チェンジ
        if (Random.Range(0, 2) == 0)
            flipped = true;
        else
            flipped = false;

        // flipY を元に戻してから、ランダムに1つ反転
        poster[rand].flipY = false;

        // rand still holds the previous roll (0 at first), so the reset above clears last time's
        // poster before a new one may be flipped.
        if (flipped == true)
        {
            rand = Random.Range(0, poster.Length);
            poster[rand].flipY = true;
        }

        // 背景画像の切り替え
        if (stage < 10)
            defalutStage.sprite = no_stage[stage];
    }
}
