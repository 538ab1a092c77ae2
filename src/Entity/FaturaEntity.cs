/*
 * LinqToDB mapping of Fatura rows holding an Id and a DataDoContrato.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "Fatura")]
    public class FaturaEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public DateTime DataDoContrato { get; set; }
    }
}
