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

-- Purchase requisitions
ALTER TABLE RequisicaoDeCompra
  ADD COLUMN IdUsuario INT NOT NULL DEFAULT 0,
  ADD COLUMN IsCompraEncerradaManualmente BOOLEAN NOT NULL DEFAULT FALSE;

CREATE TABLE ItemDeRequisicaoDeCompra (
  Id INT NOT NULL PRIMARY KEY,
  IdRequisicaoDeCompra INT NOT NULL,
  Quantidade DECIMAL(18,4) NOT NULL,
  QuantidadeAprovada DECIMAL(18,4) NOT NULL DEFAULT 0,
  QuantidadeRecebida DECIMAL(18,4) NOT NULL DEFAULT 0
);

CREATE TABLE OrdemDeCompra (
  Id INT NOT NULL PRIMARY KEY,
  IdRequisicaoDeCompra INT NOT NULL,
  DataDeElaboracao DATETIME NOT NULL
);

CREATE TABLE EntregaDeCompra (
  Id INT NOT NULL PRIMARY KEY,
  IdOrdemDeCompra INT NOT NULL,
  DataDeEntrega DATETIME NOT NULL
);

CREATE TABLE ItemDeImobilizadoVinculado (
  Id INT NOT NULL PRIMARY KEY,
  IdRequisicaoDeCompra INT NOT NULL,
  Descricao VARCHAR(200) NOT NULL
);

CREATE TABLE Usuario (
  Id INT NOT NULL PRIMARY KEY,
  Nome VARCHAR(100) NOT NULL
);

CREATE TABLE TransacaoRealizada (
  Id INT NOT NULL PRIMARY KEY,
  Tela VARCHAR(100) NOT NULL,
  Transacao VARCHAR(50) NOT NULL,
  IdOrigem INT NULL,
  DataEHora DATETIME NOT NULL,
  NomeDoUsuario VARCHAR(100) NULL
);

CREATE VIEW UltimaOrdemDeCompraPorRequisicao AS
  SELECT IdRequisicaoDeCompra, MAX(DataDeElaboracao) AS DataDeElaboracao
  FROM OrdemDeCompra
  GROUP BY IdRequisicaoDeCompra;

CREATE VIEW UltimaEntregaDeCompraPorRequisicao AS
  SELECT ordem.IdRequisicaoDeCompra, MAX(entrega.DataDeEntrega) AS DataDeEntrega
  FROM EntregaDeCompra entrega
  JOIN OrdemDeCompra ordem ON ordem.Id = entrega.IdOrdemDeCompra
  GROUP BY ordem.IdRequisicaoDeCompra;
