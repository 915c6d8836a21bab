/// <summary>
/// The senior plant (ENY_E): the plant of clEnemy_C.
/// </summary>
public class clEnemy_E : clEnemy_C
{
}
