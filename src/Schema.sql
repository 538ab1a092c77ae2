-- The back end's tables: one per entity, named as the classes and their properties name them.
-- TimeStamp is the row version that the database keeps.

CREATE TABLE PackingHouse (
  Id INT NOT NULL PRIMARY KEY,
  Nome VARCHAR(100) NOT NULL,
  IdEmpresa INT NOT NULL,
  IdUnidadeDeNegocio INT NOT NULL,
  Ativa BOOLEAN NOT NULL,
  InscricaoEstadual VARCHAR(20) NULL,
  IdInscricaoEstadual INT NULL,
  IdLocalDeArmazenagem INT NULL,
  Sigla VARCHAR(10) NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE EntradaDeMateriaPrimaPacking (
  Id INT NOT NULL PRIMARY KEY,
  IdOrdemDeProducao INT NOT NULL,
  NumeroDeContentores INT NOT NULL,
  PesoMedioPorContentor DECIMAL(18,4) NOT NULL,
  PesoLiquidoTotal DECIMAL(18,4) NOT NULL,
  DataDeLancamento DATETIME NOT NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE Empresa (
  Id INT NOT NULL PRIMARY KEY,
  Nome VARCHAR(100) NOT NULL,
  Permitida BOOLEAN NOT NULL
);

CREATE TABLE ParametroDeSistema (
  Nome VARCHAR(100) NOT NULL PRIMARY KEY,
  Valor VARCHAR(255) NULL
);

CREATE TABLE AnoAgricola (
  Id INT NOT NULL PRIMARY KEY,
  AnoFormatado VARCHAR(20) NOT NULL
);

CREATE TABLE UnidadeDeMedida (
  Id INT NOT NULL PRIMARY KEY,
  Abreviatura VARCHAR(10) NOT NULL
);

CREATE TABLE ItemDeEstoque (
  Id INT NOT NULL PRIMARY KEY,
  Nome VARCHAR(100) NOT NULL,
  IdUnidade INT NOT NULL
);

CREATE TABLE MovimentoDeEstoque (
  Id INT NOT NULL PRIMARY KEY,
  IdLocal INT NOT NULL,
  IdItem INT NOT NULL,
  IdLote INT NULL,
  DataReferencia DATETIME NOT NULL,
  Natureza VARCHAR(10) NOT NULL,
  Quantidade DECIMAL(18,4) NOT NULL
);

CREATE TABLE RequisicaoDeCompra (
  Id INT NOT NULL PRIMARY KEY,
  Data DATETIME NOT NULL,
  IdEmpresa INT NOT NULL,
  NomeDoSolicitante VARCHAR(100) NULL
);

-- Packing
CREATE TABLE DescarteDeMateriaPrimaPacking (
  Id INT NOT NULL PRIMARY KEY,
  IdOrdemDeProducao INT NOT NULL,
  DescartePreLimpeza DECIMAL(18,4) NOT NULL,
  DescarteDeColheita DECIMAL(18,4) NOT NULL,
  DescarteDeEmbalamento DECIMAL(18,4) NOT NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE FichaTecnicaPacking (
  Id INT NOT NULL PRIMARY KEY,
  Descricao VARCHAR(100) NOT NULL,
  PesoLiquido DECIMAL(18,4) NOT NULL,
  IdProduto INT NOT NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE ItemDeFichaTecnicaPacking (
  Id INT NOT NULL PRIMARY KEY,
  IdFichaTecnica INT NOT NULL,
  IdItemDeEstoque INT NOT NULL,
  Quantidade DECIMAL(18,4) NOT NULL
);

CREATE TABLE OrdemDeProducaoPacking (
  Id INT NOT NULL PRIMARY KEY,
  IdFichaTecnica1 INT NULL,
  IdFichaTecnica2 INT NULL,
  IdFichaTecnica3 INT NULL
);

CREATE TABLE ExpedicaoPacking (
  Id INT NOT NULL PRIMARY KEY
);

CREATE TABLE PalletDaProducaoPacking (
  Id INT NOT NULL PRIMARY KEY,
  IdOrdemDeProducao INT NOT NULL,
  IdExpedicao INT NULL,
  NumeroDoPallet INT NOT NULL,
  NumeroDeCaixas INT NOT NULL,
  Volume DECIMAL(18,4) NOT NULL,
  IdFichaTecnica INT NOT NULL,
  IdPackingHouse INT NOT NULL,
  DataDaBipagem DATETIME NOT NULL,
  DataDaExpedicao DATETIME NULL,
  DataDaConfirmacao DATETIME NULL,
  DataDaEmissaoDeNota DATETIME NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE CaixaPacking (
  Id INT NOT NULL PRIMARY KEY,
  IdEmbaladeira INT NOT NULL,
  IdPalletDaProducao INT NOT NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);
