/*
 * Runs the classic mode: a tap on a slot beside and above the player hops onto it, scoring if that
 * slot's renderer is enabled and ending the run if not. Awake builds the sounds, score text, track
 * and player. Update then drives a state machine in gameState: 0 is play, 1 runs once to save and
 * build the end screen, and 2 keeps the view scrolling behind it. After the first point the scene
 * object climbs each frame, recycles the lowest row through TrackC, and ends the run if the player
 * drops out of view.
 */
using UnityEngine;

public class ClassicSceneC : SceneC
{
    private ScoreSignC bestScoreSign;

    private AudioSource clickAudio;

    /// <summary>
    /// Index of the track row now lowest on screen; it advances modulo rows each time that row is
    /// recycled, and GetClickedSlot counts from it.
    /// </summary>
    private int firstRow;

    private AudioSource gameOverAudio;

    private int gameState;

    private float maxTrackSpeed;

    private PlayButtonC playButton;

    private PlayerC player;

    private int score;

    private ScoreSignC scoreSign;

    private TextMesh scoreText;

    private TrackC track;

    private float trackSpeed;

    public void Awake()
    {
        base.Awake();

        // Mode 0 is saved at once, so the data file records it as the last mode played.
        CurrentGameMode = 0;
        data.SaveData();

        // sin(60°) ≈ 0.866, used as half the row spacing; the full spacing, twice that, is ≈
        // 1.732.
        var scaledRadius = Mathf.Sin(Mathf.PI / 3);

        gameObject.AddComponent<AudioListener>();
        clickAudio = gameObject.AddComponent<AudioSource>();
        clickAudio.clip = Resources.Load<AudioClip>("audio/click 2");
        gameOverAudio = gameObject.AddComponent<AudioSource>();
        gameOverAudio.clip = Resources.Load<AudioClip>("audio/game over 2");

        gameState = 0;

        // About 6.93 units per second; the climb starts at 0.866 and Update raises it toward this
        // cap.
        maxTrackSpeed = 8 * scaledRadius;

        score = 0;

        scoreText = new GameObject().AddComponent<TextMesh>();
        scoreText.anchor = TextAnchor.MiddleCenter;
        scoreText.font = CustomFont.ScoreFont;
        scoreText.renderer.material = CustomFont.ScoreFont.material;
        scoreText.text = "0";
        scoreText.transform.parent = transform;
        scoreText.transform.localPosition = new Vector3(
            0, ratio - .5f, 3);
        scoreText.transform.localScale = new Vector3(.7f, .7f, 1);

        // The start slot [0,2] and three slots in row 1 are switched on, so the first hop has a
        // visible landing spot.
        track = new GameObject().AddComponent<TrackC>();
        track[0, 2].renderer.enabled = true;
        track[1, 1].renderer.enabled = true;
        track[1, 2].renderer.enabled = true;
        track[1, 3].renderer.enabled = true;

        trackSpeed = scaledRadius;

        player = new GameObject().AddComponent<PlayerC>();
        player.transform.position = track[0, 2].transform.position;
        // Moving one unit toward the camera keeps the player drawn in front of the slot it sits
        // on.
        player.transform.Translate(0, 0, -1);

        MarkNextSlots();
    }

    /// <summary>
    /// Maps the mouse to a slot, or null. Columns are 1.5 units wide from x 0.25, so x 3.5 gives
    /// floor(3.25 / 1.5) = 2. Rows count up from the bottom of the firstRow slot in that column and
    /// then wrap: with firstRow 3, that slot at y 5 and a click at y 7, floor((7 − 4.134) / 1.732)
    /// = 1, giving row 4.
    /// </summary>
    private SlotC GetClickedSlot()
    {
        var scaledRadius = Mathf.Sin(Mathf.PI / 3);
        var scaledSlotHeight = 2 * scaledRadius;

        var clickingPoint = camera.ScreenToWorldPoint(Input.mousePosition);
        var column = Mathf.FloorToInt((clickingPoint.x - .25f) / 1.5f);
        if (-1 < column && column < columns)
        {
            var firstSlotY = track[firstRow, column].transform.position.y;
            var row = (firstRow + Mathf.FloorToInt(
                (clickingPoint.y - (firstSlotY - scaledRadius)) / scaledSlotHeight)) % rows;
            // A click below the first row can give a negative sum, which C#'s % keeps negative, so
            // this check then returns null.
            if (-1 < row && row < rows)
            {
                return track[row, column];
            }
        }
        return null;
    }

    /// <summary>
    /// A slot counts only if its centre is strictly above the player's and less than 2 units away,
    /// so sideways and downward taps are ignored; null gives false.
    /// </summary>
    private bool IsNextSlot(SlotC slot)
    {
        if (slot != null)
        {
            var slotPosition = slot.transform.position;
            var playerPosition = player.transform.position;
            if (playerPosition.y < slotPosition.y)
            {
                if (Mathf.Sqrt(Mathf.Pow(slotPosition.x - playerPosition.x, 2) +
                    Mathf.Pow(slotPosition.y - playerPosition.y, 2)) < 2)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Tints the slots a hop can reach. From an even column these are the same and neighbouring
    /// columns in the next row, where row rows − 1 wraps to 0. From an odd column they are the two
    /// side slots in the same row. Edge checks apply only to even columns.
    /// </summary>
    private void MarkNextSlots()
    {
        var row = player.Row;
        var column = player.Column;
        var nextRow = row == rows - 1 ? 0 : row + 1;

        var color = new Color(.7f, .9f, .7f);
        track[nextRow, column].renderer.material.color = color;
        if (column % 2 == 0)
        {
            if (0 < column)
            {
                track[nextRow, column - 1].renderer.material.color = color;
            }
            if (column < columns - 1)
            {
                track[nextRow, column + 1].renderer.material.color = color;
            }
        }
        else
        {
            track[row, column - 1].renderer.material.color = color;
            track[row, column + 1].renderer.material.color = color;
        }
    }

    /// <summary>
    /// Repaints the same slots as MarkNextSlots in light grey, so it must run before the player's
    /// Row and Column change.
    /// </summary>
    private void UnmarkNextSlots()
    {
        var row = player.Row;
        var column = player.Column;
        var nextRow = row == rows - 1 ? 0 : row + 1;

        var color = new Color(.95f, .95f, .95f);
        track[nextRow, column].renderer.material.color = color;
        if (column % 2 == 0)
        {
            if (0 < column)
            {
                track[nextRow, column - 1].renderer.material.color = color;
            }
            if (column < columns - 1)
            {
                track[nextRow, column + 1].renderer.material.color = color;
            }
        }
        else
        {
            track[row, column - 1].renderer.material.color = color;
            track[row, column + 1].renderer.material.color = color;
        }
    }

    public void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("main scene");
        }

        var scaledRadius = Mathf.Sin(Mathf.PI / 3);
        var scaledSlotHeight = 2 * scaledRadius;

        switch (gameState)
        {
            case 0:
                if (Input.GetMouseButtonDown(0))
                {
                    var clickedSlot = GetClickedSlot();
                    if (IsNextSlot(clickedSlot))
                    {
                        // Hints exist only before the first point, so they are cleared and redrawn
                        // only in that phase.
                        if (score < 1)
                        {
                            UnmarkNextSlots();
                        }

                        player.Row = clickedSlot.Row;
                        player.Column = clickedSlot.Column;
                        player.transform.position = clickedSlot.transform.position;
                        player.transform.Translate(0, 0, -1);

                        // A visible slot scores and plays the click. A hidden one ends the run,
                        // though the player has already been moved onto it.
                        if (clickedSlot.renderer.enabled)
                        {
                            scoreText.text = (++score).ToString();
                            clickAudio.Play();
                        }
                        else
                        {
                            gameOverAudio.Play();
                            gameState = 1;
                        }

                        if (score < 1)
                        {
                            MarkNextSlots();
                        }
                    }
                }

                if (0 < score)
                {
                    transform.Translate(0, trackSpeed * Time.deltaTime, 0);

                    // The run ends once the player's slot lies wholly below the lower edge, taken
                    // as the scene's y minus ratio.
                    if (player.transform.position.y + scaledRadius < transform.position.y - ratio)
                    {
                        gameOverAudio.Play();
                        gameState = 1;
                    }
                    // When the lowest row has fully left the bottom, TrackC moves and refreshes
                    // it, and firstRow steps on, e.g. from rows − 1 back to 0.
                    if (track[firstRow, 0].transform.position.y + scaledRadius <
                        transform.position.y - ratio)
                    {
                        track.UpRow(firstRow);
                        track.UpdateRow(firstRow);
                        firstRow = ++firstRow % rows;
                    }

                    if (trackSpeed < maxTrackSpeed)
                    {
                        // Speed rises by 1.732 / 5 ≈ 0.346 units per second each second, so it
                        // reaches the 6.93 cap about 17.5 s after the first point.
                        trackSpeed += Time.deltaTime / 5 * scaledSlotHeight;
                        if (maxTrackSpeed < trackSpeed)
                        {
                            trackSpeed = maxTrackSpeed;
                        }
                    }
                }
                break;

            // Runs on a single frame: stores a new best for this mode, saves, removes the score
            // TextMesh and builds the end screen.
            case 1:
                data.UpdateHighestScore(score);
                data.SaveData();
                Destroy(scoreText);

                bestScoreSign = new GameObject().AddComponent<ScoreSignC>();
                bestScoreSign.BackgroundColor = new Color(.95f, .95f, .95f);
                bestScoreSign.BorderColor = new Color(.6f, .35f, .35f);
                bestScoreSign.BorderTextColor = new Color(.95f, .95f, .95f);
                bestScoreSign.ScoreText = data.HighestScores[CurrentGameMode].ToString();
                bestScoreSign.BorderText = "Highest score";
                bestScoreSign.transform.parent = transform;
                bestScoreSign.transform.localPosition = new Vector3(0, -3, 5);

                playButton = new GameObject().AddComponent<PlayButtonC>();
                playButton.transform.parent = transform;
                playButton.transform.localPosition = new Vector3(0, 0, 2);
                playButton.Scene = this;

                scoreSign = new GameObject().AddComponent<ScoreSignC>();
                scoreSign.BackgroundColor = new Color(.95f, .95f, .95f);
                scoreSign.BorderColor = new Color(.6f, .35f, .35f);
                scoreSign.BorderTextColor = new Color(.95f, .95f, .95f);
                scoreSign.ScoreText = score.ToString();
                scoreSign.BorderText = "Classic";
                scoreSign.transform.parent = transform;
                scoreSign.transform.localPosition = new Vector3(0, 3, 5);

                // The view keeps climbing at the starting speed, and the signs, as children of
                // this object, move with it.
                trackSpeed = scaledRadius;
                gameState = 2;
                break;

            case 2:
                transform.Translate(0, trackSpeed * Time.deltaTime, 0);
                if (track[firstRow, 0].transform.position.y + scaledRadius <
                    transform.position.y - ratio)
                {
                    track.UpRow(firstRow);
                    track.UpdateRow(firstRow);
                    firstRow = ++firstRow % rows;
                }
                break;
        }
    }
}
