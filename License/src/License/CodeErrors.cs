using System;

namespace License
{
    /// <summary>
    /// Basic error theat happens while parsing or handling
    /// lic code
    /// </summary>
    public class CodeError : Exception
    {

    }


    /// <summary>
    /// Means that code have been calculated for diffrent applications
    /// </summary>
    public class CodeForNoneOfApplicationError : CodeError
    {
    }

    /// <summary>
    /// Error raises if code dont mstch its checksumm
    /// </summary>
    public class CodeChecksummError: CodeError
    {
    }

    /// <summary>
    /// Carries no data. Handlers catching CodeError also catch this one.
    /// </summary>
    public class CodeTypeError: CodeError
    {
    }
}
