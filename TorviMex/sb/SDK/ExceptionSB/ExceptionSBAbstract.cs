namespace TorviMex.sb.SDK.ExceptionSB;

/// <summary>
/// Base of the error records (ExceptionSB); its users import it with `using static`.
/// </summary>
abstract class ExceptionSBAbstract
{
}
