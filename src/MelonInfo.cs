using MelonLoader;

[assembly: MelonInfo(typeof(IntroSkip.IntroSkipClass), "IntroSkip", "1.0.0", "IntroSkip")]
