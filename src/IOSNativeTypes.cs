/// <summary>
/// Enumerations for picker modes, dialog results, image formats, store transaction errors, purchase
/// states and music playback, repeat and shuffle modes. Each one starts at 0 except the picker
/// modes, which run from 1 to 4.
/// </summary>
public enum IOSDateTimePickerMode
{
    Time = 1,
    Date = 2,
    DateAndTime = 3,
    CountdownTimer = 4
}

public enum IOSDialogResult
{
    YES = 0,
    NO = 1,
    RATED = 2,
    REMIND = 3,
    DECLINED = 4
}

public enum IOSGalleryLoadImageFormat
{
    PNG = 0,
    JPEG = 1
}

/// <summary>
/// SKErrorNone is last, at 8, while 0 belongs to SKErrorUnknown.
/// </summary>
public enum IOSTransactionErrorCode
{
    SKErrorUnknown = 0,
    SKErrorClientInvalid = 1,
    SKErrorPaymentCancelled = 2,
    SKErrorPaymentInvalid = 3,
    SKErrorPaymentNotAllowed = 4,
    SKErrorStoreProductNotAvailable = 5,
    SKErrorPaymentNoPurchasesToRestore = 6,
    SKErrorPaymentServiceNotInitialized = 7,
    SKErrorNone = 8
}

public enum InAppPurchaseState
{
    Purchased = 0,
    Failed = 1,
    Deferred = 2,
    Restored = 3
}

public enum MP_MusicPlaybackState
{
    Stopped = 0,
    Playing = 1,
    Paused = 2,
    MPMInterrupted = 3,
    SeekingForward = 4,
    SeekingBackward = 5
}

/// <summary>
/// Default is 0 here and in the shuffle mode, so an unset value reads as Default rather than None
/// or Off.
/// </summary>
public enum MP_MusicRepeatMode
{
    Default = 0,
    None = 1,
    One = 2,
    All = 3
}

public enum MP_MusicShuffleMode
{
    Default = 0,
    Off = 1,
    Songs = 2,
    Albums = 3
}
