/// <summary>
/// The junior plant (ENY_D): the plant of clEnemy_C.
/// </summary>
public class clEnemy_D : clEnemy_C
{
}
