/*
 * Runs a looping chain of stages: when the first player passes either edge, both players are
 * shifted back and a stage counter advances or resets to 0 depending on a random flipped flag.
 * Replacement re-rolls that flag, turns one random poster upside down when it is set, and shows
 * the current stage's background; at stage 9, walking past x 22 loads the end scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mnager : MonoBehaviour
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
            playerObje[0].transform.Translate(-45.3f, 0, 0);
            playerObje[1].transform.Translate(-45.3f, 0, 0);

            // Which edge advances depends on flipped: when it is false, going right counts up;
            // when it is true, the counter drops to 0. E.g. stage 3 at x 8.1 moves to about -37.2
            // and becomes stage 4.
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
            Debug.Log("こんにちは");
            SceneManager.LoadScene("endScenes");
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
