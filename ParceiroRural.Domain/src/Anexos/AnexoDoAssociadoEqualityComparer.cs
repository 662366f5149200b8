/*
 * Treats two Anexo values as equal when their Id matches, and hashes by Id so hashing agrees with
 * equality.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Anexos;

public class AnexoDoAssociadoEqualityComparer : IEqualityComparer<Anexo>
{
    public bool Equals(Anexo x, Anexo y) => x.Id == y.Id;
    public int GetHashCode(Anexo obj) => obj.Id.GetHashCode();
}
