/*
 * Contract for something with an optional date when its kit was released.
 */
using System;

namespace TelroZa.Context.Interfaces
{
    public interface IKit
    {
        DateTime? DataKitLiberado { get; }
    }
}
