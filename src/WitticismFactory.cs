/*
 * Hands out quoted one-liners from a fixed list in shuffled order and reshuffles the list after
 * each full pass.
 */
using UnityEngine;

public class WitticismFactory
{
    static string[] witticisms = {
        "Nothing is going to change.",
        "Greg got mauled by a bear.",
        "Don't complain!", 
        "If you're going to complain,\nplease pack first.",
        "What's going on in here?",
        "What are you working on?",
        "Not normal problem.",
        "I'm going to opt out.",
        "We fixed the glitch.",
        "You're gonna start seeing a lot\nmore of me around the office.",
        "Looks like we're getting all\nof our ducks lined up.",
        "The duck hunt has begun.",
        "Uncle Obvovio is the first duck.",
        "Don't read it, just sign it.",
        "The project is going well.",
        "You're a troublemaker.",
        "Hit 'em in the Dana-hole.",
        "A lot of things slip through his\ncrack. Here's a big example.",
        "The art looks super-good...\nwe're going to outsource it.",
        "Think of this as a\nlearning experience.",
        "This product WILL ship on time.",
        "This art looks super-outsourced.",
        "Is this final artwork?",
        "It's all done... can you just run\nit past Dana one more time?",
        "We're going for a really unique look.",
        "Looks great!! Now let's move the\nOptions button to the left side.",
        "Result: Ship Exploded. Expected result:\nShip should not explode.",
        "I think it just wouldn't.",
        "The power of pay-way compels you.",
        "Everybody? Well, not everybody...",
        "You can use my desk... I'm never here anyway."
    };

    static private int rover = 0;

    /// <summary>
    /// Shuffles in place by swapping each index with a random index anywhere in the array, since
    /// the int Random.Range excludes its upper bound. Entries are reordered, but none are lost or
    /// duplicated.
    /// </summary>
    static void ShuffleWitticisms()
    {
        for (int idx = 0; idx < witticisms.Length; ++idx)
        {
            int j = Random.Range(0, witticisms.Length);

            // swap...
            string t = witticisms[idx];
            witticisms[idx] = witticisms[j];
            witticisms[j] = t;
        }
    }

    /// <summary>
    /// A rover of 0 marks the start of a pass. With three entries the calls return slots 1, 2, then
    /// 0 (rover wrapped), and the next call sees 0 again and reshuffles, so each pass returns every
    /// entry once. Each result is wrapped in double quotes.
    /// </summary>
    static public string NowYouFunnyToo()
    {
        if (rover == 0)
            ShuffleWitticisms();

        rover++;
        if (rover >= witticisms.Length)
            rover = 0;
        return string.Format("\"{0}\"", witticisms[rover]);
    }

} // WitticismFactory
