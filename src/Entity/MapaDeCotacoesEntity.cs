/*
 * LinqToDB mapping of MapaDeCotacoes headers; CotacaoEntity and FornecedorDeMapaDeCotacaoEntity
 * rows carry a matching IdMapa. Setters go through EntityBase.Altera, so unchanged assignments
 * raise nothing.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "MapaDeCotacoes")]
    public class MapaDeCotacoesEntity : EntityBase
    {
        private int id;
        private DateTime dataDeCriacao;
        private int? idRequisicao;
        private string titulo;
        private byte[] timeStamp;

        [Column(IsPrimaryKey = true)] public int Id { get => id; set => Altera(ref id, value); }
        [Column] public DateTime DataDeCriacao { get => dataDeCriacao; set => Altera(ref dataDeCriacao, value); }
        /// <summary>
        /// Nullable, so a map can exist without a requisition.
        /// </summary>
        [Column] public int? IdRequisicao { get => idRequisicao; set => Altera(ref idRequisicao, value); }
        [Column] public string Titulo { get => titulo; set => Altera(ref titulo, value); }
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get => timeStamp; set => Altera(ref timeStamp, value); }
    }
}
