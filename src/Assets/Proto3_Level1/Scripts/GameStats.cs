using UnityEngine;

// For turn based games, usually movement or player input is used for counting the amount of moves done.
// Originally this was targeted for turn-based games, however for this game, the turns are mostly dependent
// on the player. It might be different in a different game.
public class GameStats {

    // Elapsed seconds
    public float elapsedSeconds = 0;
    
    // In games that use move counters (e.g. player moving around in turns)
    public int amtMoves = 0;

    // Some functions to calculate the scores here, fell free to adjust to your likings

    // If player was faster, more points are awarded.
    // If player moved fewer times, more points are awarded.

    // Try to tweak it until you get what seems reasonable so it's a meaningful reward.
    public float calcScore()
    {
        // You'll want to call this when the player has won the level.
        // Change fixScale to a higher number if the amount of points is too low
        float fixScale = 500.0f;

        // Both parts share the 500 scale. Example: 10 seconds and 5 moves give 500*0.1 + 500*0.2 =
        // 150. The time part can reach 500*100 = 50000 near zero seconds, while the move part
        // never exceeds 500, so short times dominate the total.
        return fixScale * calcTimeScore() + fixScale * calcMoveScore();
    }

    // Maximize points by calling this at the end
    // e.g. I assume you can use this to... say, if you want a 3 star rating.
    public float calcMoveScore()
    {
        // 0.0 - 1.0f, closer to 1 = fewer moves have been made

        // The avoid division by 0, min of 1 for moves is used
        // The lower the moves, the higher the number
        return 1.0f / Mathf.Max(amtMoves, 1.0f);
    }

    // Maxize points by calling this at the end
    // e.g. I assume you can use this to... say, if you want a 3 star rating.
    public float calcTimeScore()
    {
        // The less time spent, the higher the points
        // Avoid division by 0 with a min of 0.01 sec.
        return 1.0f / Mathf.Max(0.01f, elapsedSeconds);
    }
}
