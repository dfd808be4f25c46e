/*
 * The texts that the game shows: for each story (indexed by GameCommon.storyNumber) a short index
 * and a title, and the speaker, English line and Japanese line of each of its lines; and the
 * runner's play comments. Story 0 is the prologue, 1 the new start after an ending, 2 to 6 the
 * chapters (6 ends in a choice of seven) and 7 to 13 the seven endings.
 */

/// <summary>
/// ストーリーテキスト.
/// </summary>
public static class StoryText
{
    /// <summary>
    /// ストーリー番号.
    /// </summary>
    public static readonly string[] storyIndexTexts =
    {
        "プロローグ",
        "はじまり",
        "第1章",
        "第2章",
        "第3章",
        "第4章",
        "第5章",
        "エンディング1",
        "エンディング2",
        "エンディング3",
        "エンディング4",
        "エンディング5",
        "エンディング6",
        "エンディング7"
    };

    /// <summary>
    /// ストーリータイトル.
    /// </summary>
    public static readonly string[] storyTitleTexts =
    {
        "走り出す朝",
        "もう一度、道へ",
        "丘をこえて",
        "風船の町",
        "夜の森",
        "海辺の道",
        "分かれ道",
        "空へ",
        "家へ",
        "町の人気者",
        "森の番人",
        "黄金の道",
        "海をこえて",
        "はじまりの朝"
    };

    /// <summary>
    /// 話し手.
    /// </summary>
    public static readonly string[][] storyPersonTexts =
    {
        new[] { "ソラ", "ソラ" },
        new[] { "ソラ", "ソラ" },
        new[] { "ソラ", "トリ", "ソラ" },
        new[] { "町の子", "ソラ" },
        new[] { "フクロウ", "ソラ" },
        new[] { "ソラ", "トリ", "ソラ" },
        new[] { "旅人", "旅人" },
        new[] { "ソラ", "トリ" },
        new[] { "ソラ", "母" },
        new[] { "町の子", "ソラ" },
        new[] { "フクロウ", "ソラ" },
        new[] { "旅人", "ソラ" },
        new[] { "ソラ", "ソラ" },
        new[] { "ソラ", "ソラ" }
    };

    /// <summary>
    /// 英語テキスト.
    /// </summary>
    public static readonly string[][] storyEnglishTexts =
    {
        new[] { "The wind is calling me. I will run today.", "Tap, tap, tap. One step at a time." },
        new[] { "Here I am again, at the start of the road.", "This time I will run even farther." },
        new[] { "The hills roll on and on.", "Where are you running to?", "I don't know yet. That's why I run." },
        new[] { "Catch a balloon and you get a coin!", "Then I will catch them all." },
        new[] { "The forest is dark, but the road is clear.", "I can hear my own footsteps." },
        new[] { "The sea! I can see the end of the land.", "Will you stop here?", "Not yet." },
        new[] { "Seven roads start from here.", "Choose the one your feet want." },
        new[] { "I ran so fast that I flew into the sky.", "Welcome to our world." },
        new[] { "The road led me back home.", "Welcome back. Dinner is ready." },
        new[] { "Stay and run with us!", "All right, just for a while." },
        new[] { "Guard this forest with me.", "I will run its paths every night." },
        new[] { "Your coins open the golden road.", "It shines all the way to the horizon!" },
        new[] { "I found a boat and crossed the sea.", "A new land, a new road." },
        new[] { "I woke up. Was it all a dream?", "My legs still remember the road." }
    };

    /// <summary>
    /// 日本語テキスト.
    /// </summary>
    public static readonly string[][] storyJapaneseTexts =
    {
        new[] { "風が呼んでいる。今日は走ろう。", "トン、トン、トン。一歩ずつ。" },
        new[] { "また、道のはじまりに立っている。", "今度はもっと遠くまで走ろう。" },
        new[] { "丘がどこまでも続いている。", "どこへ走っていくの？", "まだわからない。だから走るんだ。" },
        new[] { "風船をつかまえたらコインがもらえるよ！", "じゃあ全部つかまえよう。" },
        new[] { "森は暗いけれど、道ははっきりしている。", "自分の足音が聞こえる。" },
        new[] { "海だ！陸の終わりが見える。", "ここで止まるの？", "まだだよ。" },
        new[] { "ここから七つの道がのびている。", "足が望む道を選びなさい。" },
        new[] { "速く走りすぎて、空へ飛んでいった。", "ぼくたちの世界へようこそ。" },
        new[] { "道はぼくを家へ連れて帰った。", "おかえり。ごはんできてるよ。" },
        new[] { "ここでいっしょに走ろうよ！", "いいよ、少しのあいだだけ。" },
        new[] { "わたしとこの森を守っておくれ。", "毎晩、森の道を走るよ。" },
        new[] { "きみのコインが黄金の道をひらく。", "地平線まで光っている！" },
        new[] { "舟を見つけて海をわたった。", "新しい土地、新しい道。" },
        new[] { "目がさめた。ぜんぶ夢だったのかな？", "足はまだ道をおぼえている。" }
    };

    /// <summary>
    /// プレイ中のコメント.
    /// </summary>
    public static readonly string[] playCommentTexts =
    {
        "いい調子！",
        "風が気持ちいいね。",
        "まだまだ走れるよ。",
        "風船を見つけたらタップしてね。",
        "足が軽くなってきた！",
        "どこまで行けるかな？",
        "ちょっと休憩したいかも…",
        "空を飛べそうな気がする！",
        "次の景色が楽しみ。",
        "ずっと走っていたいな。"
    };
}
