/*
 * Maps a daily plan row with its date and workflow id; feed orders point to it through IdPlano.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "PlanoDiarioDeProducaoDeRacoes")]
    public class PlanoDiarioDeProducaoDeRacoesEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public DateTime Data { get; set; }
        [Column] public int IdWorkflow { get; set; }
    }
}
