public class RunPlayTests : GameTest
{
}
