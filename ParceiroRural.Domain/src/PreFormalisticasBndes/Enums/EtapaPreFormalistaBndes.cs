/*
 * Names the two stages, numbered 1 and 2, used under PreFormalisticasBndes.
 */
namespace ParceiroRural.Domain.PreFormalisticasBndes.Enums;

public enum EtapaPreFormalistaBndes
{
	Primeira = 1,
	Segunda = 2
}
