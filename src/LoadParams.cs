public class LoadParams
{
}
