/*
 * Runs as top-level statements. The reader looks the intake up by the Id that the save left on the
 * business object. The output shows the net weight with up to two decimals, so 4566m prints as
 * 4566, and the date as day/month/year hour:minute.
 */
using System;
using DataAccess.Reader;
using DataAccess.Repository;
using Domain.Packing;

// Saves a raw-material intake, submits the shared context and reads the intake back.
var repository = new EntradaDeMateriaPrimaPackingRepository();
var entrada = new EntradaDeMateriaPrimaPackingBO
{
    IdOrdemDeProducao = 1,
    NumeroDeContentores = 12,
    PesoMedioPorContentor = 380.5m,
    PesoLiquidoTotal = 4566m,
    DataDeLancamento = DateTime.Now
};
repository.SalvaEntrada(entrada);
// A save alone writes nothing. This submit on the repository's context sends the row before the
// reader queries for it.
repository.Db.SubmitChanges();

var lida = new EntradaDeMateriaPrimaPackingReader().ConsultaEntrada(entrada.Id);
Console.WriteLine($"Entrada {lida.Id}: ordem {lida.IdOrdemDeProducao}, {lida.NumeroDeContentores} contentores, {lida.PesoLiquidoTotal:0.##} kg em {lida.DataDeLancamento:dd/MM/yyyy HH:mm}");
