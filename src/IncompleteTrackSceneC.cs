/*
 * Runs the incomplete-track mode: the player steps forward on its own, and the user taps shrunken
 * slots, the gaps, to restore them before the player arrives. A slot scaled to 0.5 counts as a gap
 * and one with x scale 0.9 as solid; the comparisons are exact, so they rely on those literal
 * values. Update uses the same three gameState phases as the classic scene, but points come from
 * each automatic step onto a visible solid slot, and recycled rows get fresh random gaps.
 */
using UnityEngine;

public class IncompleteTrackSceneC : SceneC
{
    private ScoreSignC bestScoreSign;

    private AudioSource clickAudio;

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

        // Mode 1 is saved at once, so the data file records it as the last mode played.
        CurrentGameMode = 1;
        data.SaveData();

        var scaledRadius = Mathf.Sin(Mathf.PI / 3);

        gameObject.AddComponent<AudioListener>();
        clickAudio = gameObject.AddComponent<AudioSource>();
        clickAudio.clip = Resources.Load<AudioClip>("audio/click 2");
        gameOverAudio = gameObject.AddComponent<AudioSource>();
        gameOverAudio.clip = Resources.Load<AudioClip>("audio/game over 2");

        gameState = 0;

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

        track = new GameObject().AddComponent<TrackC>();
        // The start slot [2,2] and three slots in row 3 are switched on as the first path.
        track[2, 2].renderer.enabled = true;
        track[3, 1].renderer.enabled = true;
        track[3, 2].renderer.enabled = true;
        track[3, 3].renderer.enabled = true;
        // Row 4 is made entirely of gaps. Rows 6 onward get random gaps from MarkRow, and rows 0
        // to 3 and row 5 start with none.
        for (var j = 0; j < columns; j++)
        {
            track[4, j].transform.localScale = new Vector3(.5f, .5f, .5f);
        }
        for (var i = 6; i < rows; i++)
        {
            MarkRow(i);
        }
        // All starting gaps are tinted green as a hint; the first fill turns them back to light
        // grey and starts the scroll.
        var fillingColor = new Color(.7f, .9f, .7f);
        for (var i = 0; i < rows; i++)
        {
            for (var j = 0; j < columns; j++)
            {
                if (track[i, j].transform.localScale.x == .5f)
                {
                    track[i, j].renderer.material.color = fillingColor;
                }
            }
        }

        // Zero speed holds the view still, and Update treats exactly 0 as not yet started.
        trackSpeed = 0;

        player = new GameObject().AddComponent<PlayerC>();
        // Row and Column are set here because MoveToNextSlot reads them to pick each step.
        player.Column = 2;
        player.Row = 2;
        player.transform.position = track[2, 2].transform.position;
        player.transform.Translate(0, 0, -1);
    }

    /// <summary>
    /// Uses the same slot lookup as the classic scene: 1.5-unit columns from x 0.25, and rows 1.732
    /// high counted up from the firstRow slot and wrapped modulo rows. E.g. x 0.2 gives column −1
    /// and returns null.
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
            if (-1 < row && row < rows)
            {
                return track[row, column];
            }
        }
        return null;
    }

    /// <summary>
    /// Gives a row one random gap, and with a 1 in 4 chance a second; both picks may land on the
    /// same column, leaving just one.
    /// </summary>
    private void MarkRow(int row)
    {
        var scale = new Vector3(.5f, .5f, .5f);
        track[row, Random.Range(0, columns)].transform.localScale = scale;
        if (Random.Range(0, 4) == 0)
        {
            track[row, Random.Range(0, columns)].transform.localScale = scale;
        }
    }

    /// <summary>
    /// Moves the player one step and reports whether it landed on a visible solid slot. From an
    /// even column it tries the left, then the right slot in the next row; from an odd column, the
    /// side slots in the same row. Only visible solid slots are taken, and failing both it goes
    /// straight on. E.g. at row rows − 1, column 2 it checks [0,1], then [0,3], then falls back to
    /// [0,2]. The player moves even when false is returned.
    /// </summary>
    private bool MoveToNextSlot()
    {
        var row = player.Row;
        var column = player.Column;
        var nextRow = row == rows - 1 ? 0 : row + 1;

        SlotC nextSlot = null;
        if (column % 2 == 0)
        {
            if (0 < column && track[nextRow, column - 1].renderer.enabled)
            {
                if (track[nextRow, column - 1].transform.localScale.x == .9f)
                {
                    nextSlot = track[nextRow, column - 1];
                }
            }
            if (nextSlot == null && column < columns - 1 &&
                track[nextRow, column + 1].renderer.enabled)
            {
                if (track[nextRow, column + 1].transform.localScale.x == .9f)
                {
                    nextSlot = track[nextRow, column + 1];
                }
            }
        }
        else
        {
            if (track[row, column - 1].renderer.enabled)
            {
                if (track[row, column - 1].transform.localScale.x == .9f)
                {
                    nextSlot = track[row, column - 1];
                }
            }
            if (nextSlot == null && track[row, column + 1].renderer.enabled)
            {
                if (track[row, column + 1].transform.localScale.x == .9f)
                {
                    nextSlot = track[row, column + 1];
                }
            }
        }
        if (nextSlot == null)
        {
            nextSlot = track[nextRow, column];
        }
        player.Column = nextSlot.Column;
        player.transform.position = nextSlot.transform.position;
        player.transform.Translate(0, 0, -1);
        player.Row = nextSlot.Row;

        if (nextSlot.renderer.enabled)
        {
            if (nextSlot.transform.localScale.x == .9f)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// With a 1 in 3 chance every slot in the row becomes solid again; otherwise any unfilled gaps
    /// stay, and MarkRow may add more.
    /// </summary>
    private void UnmarkRow(int row)
    {
        var scale = new Vector3(.9f, .9f, .9f);
        if (Random.Range(0, 3) == 0)
        {
            for (var column = 0; column < columns; column++)
            {
                track[row, column].transform.localScale = scale;
            }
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
                    // Only a visible gap responds to a tap; it is restored to x scale 0.9, which
                    // MoveToNextSlot treats as solid.
                    if (clickedSlot != null && clickedSlot.renderer.enabled)
                    {
                        if (clickedSlot.transform.localScale.x == .5f)
                        {
                            // The first fill clears the green hints and sets the starting speed of
                            // 0.866 units per second.
                            if (trackSpeed == 0)
                            {
                                var fillingColor = new Color(.95f, .95f, .95f);
                                for (var i = 0; i < rows; i++)
                                {
                                    for (var j = 0; j < columns; j++)
                                    {
                                        if (track[i, j].transform.localScale.x == .5f)
                                        {
                                            track[i, j].renderer.material.color = fillingColor;
                                        }
                                    }
                                }
                                trackSpeed = scaledRadius;
                            }
                            clickedSlot.transform.localScale = new Vector3(.9f, .9f, 1);
                        }
                    }
                }
                // A step is taken whenever the player's slot drops below a line three row
                // spacings, about 5.2 units, above the view's lower edge. As the view climbs, this
                // sets the pace of the automatic moves.
                if (player.transform.position.y + scaledRadius <
                    transform.position.y - ratio + 3 * scaledSlotHeight)
                {
                    if (MoveToNextSlot())
                    {
                        clickAudio.Play();
                        scoreText.text = (++score).ToString();
                    }
                    else
                    {
                        // A step onto a hidden slot or a gap ends the run; case 1 runs on the next
                        // frame.
                        gameOverAudio.Play();
                        gameState = 1;
                    }
                }
                // Scrolling, row recycling and acceleration run only after the first fill has set
                // a speed above zero.
                if (0 < trackSpeed)
                {
                    transform.Translate(0, trackSpeed * Time.deltaTime, 0);
                    if (track[firstRow, 0].transform.position.y + scaledRadius <
                        transform.position.y - ratio)
                    {
                        // The row leaving the bottom may be cleared of gaps, is moved and
                        // refreshed by TrackC, then gets new gaps before firstRow advances.
                        UnmarkRow(firstRow);
                        track.UpRow(firstRow);
                        track.UpdateRow(firstRow);
                        MarkRow(firstRow);
                        firstRow = ++firstRow % rows;
                    }

                    if (trackSpeed < maxTrackSpeed)
                    {
                        // Same ramp as the classic scene: about 0.346 units per second each
                        // second, up to the 6.93 cap.
                        trackSpeed += Time.deltaTime / 5 * scaledSlotHeight;
                        if (maxTrackSpeed < trackSpeed)
                        {
                            trackSpeed = maxTrackSpeed;
                        }
                    }
                }
                break;

            // Runs on a single frame: records a new best for this mode, saves, removes the score
            // TextMesh and builds the end screen under this object.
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
                scoreSign.BorderText = "Incomplete track";
                scoreSign.transform.parent = transform;
                scoreSign.transform.localPosition = new Vector3(0, 3, 5);

                // The view keeps climbing at the starting speed behind the end screen, whose signs
                // move with it as its children.
                trackSpeed = scaledRadius;
                gameState = 2;
                break;

            // Only scrolls and recycles rows; gaps are no longer added or cleared here.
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
