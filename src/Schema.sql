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

-- Feed (Rações)
CREATE TABLE PlanoDiarioDeProducaoDeRacoes (
  Id INT NOT NULL PRIMARY KEY,
  Data DATE NOT NULL,
  IdWorkflow INT NOT NULL
);

CREATE TABLE PedidoDeRacao (
  Id INT NOT NULL PRIMARY KEY,
  IdPlano INT NOT NULL,
  IdFormula INT NOT NULL,
  Quantidade DECIMAL(18,4) NOT NULL
);

CREATE TABLE IngredienteDaFormulaDeRacao (
  Id INT NOT NULL PRIMARY KEY,
  IdFormula INT NOT NULL,
  IdIngrediente INT NOT NULL,
  Grupo VARCHAR(20) NOT NULL,
  Percentual DECIMAL(18,4) NOT NULL
);

CREATE TABLE LoteDeEstoque (
  Id INT NOT NULL PRIMARY KEY,
  IdItemDeEstoque INT NOT NULL,
  Numero VARCHAR(30) NOT NULL,
  DataDeValidade DATE NOT NULL
);
