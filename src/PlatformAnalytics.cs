/// <summary>
/// Analytics hooks whose bodies are all empty. The fifteen virtual ones cover sessions, accounts,
/// levels, purchases and firsts, and a platform subclass such as those PlatformFactory creates can
/// override them. The remaining four are plain methods.
/// </summary>
public class PlatformAnalytics
{
    public virtual void Init() { }
    public virtual void StartSession() { }
    public virtual void StopSession() { }
    public virtual void Register() { }
    public virtual void CreateRole() { }
    public virtual void SetUid(string uid) { }
    public virtual void LevelUp(int level) { }
    public virtual void Purchase(string productId) { }
    public virtual void FirstOpenProfession() { }
    public virtual void FirstDiamondTenRaffle() { }
    public virtual void StartLevel(int ectypeId) { }
    public virtual void FinishLevel(int ectypeId) { }
    public virtual void FailLevel(int ectypeId) { }
    public virtual void SubmitAccount() { }
    public virtual void SubmitChannel() { }
    public void ConsumeEvent(string diamond, string serverId) { }
    public void BuyBread(string diamond) { }
    public void BuyLimitedBox(string diamond) { }
    public void DiamondRushShopping() { }
}
