/// <summary>
/// Guide kinds numbered 1 to 5. No member is 0, so default(GuideType) is an unnamed value.
/// </summary>
public enum GuideType
{
    HeadAndHandWithHandSkip = 1,
    HeadAndHandWithAnySkip = 2,
    Head = 3,
    MaincityCamera = 4,
    Hand = 5,
}
