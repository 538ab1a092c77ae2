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

-- Crops
CREATE TABLE AnaliseDeMilho (
  Id INT NOT NULL PRIMARY KEY,
  IdAnoAgricola INT NOT NULL,
  DataDaAmostragem DATE NOT NULL,
  NumeroDaAmostra INT NOT NULL,
  Umidade DECIMAL(18,4) NOT NULL
);

CREATE TABLE AnaliseDeSoloMacro (
  Id INT NOT NULL PRIMARY KEY,
  IdAnoAgricola INT NOT NULL,
  DataDaAmostragem DATE NOT NULL,
  NumeroDaAmostra INT NOT NULL,
  Fosforo DECIMAL(18,4) NOT NULL,
  Potassio DECIMAL(18,4) NOT NULL
);

CREATE TABLE ClassificacaoDeProduto (
  Id INT NOT NULL PRIMARY KEY,
  IdCultura INT NOT NULL,
  Data DATE NOT NULL,
  Tipo VARCHAR(20) NOT NULL
);

CREATE TABLE VariavelDeClassificacaoDeGraos (
  Id INT NOT NULL PRIMARY KEY,
  Nome VARCHAR(100) NOT NULL,
  Sequencia INT NOT NULL
);

CREATE TABLE ItemDeClassificacaoDeProduto (
  Id INT NOT NULL PRIMARY KEY,
  IdClassificacao INT NOT NULL,
  IdVariavel INT NOT NULL,
  IsDescontoFixado BOOLEAN NOT NULL,
  Leitura DECIMAL(18,4) NOT NULL,
  PercentagemDesconto DECIMAL(18,4) NOT NULL,
  QuantidadeBase DECIMAL(18,4) NOT NULL,
  QuantidadeDesconto DECIMAL(18,4) NOT NULL
);

CREATE TABLE Cliente (
  Id INT NOT NULL PRIMARY KEY,
  Nome VARCHAR(100) NOT NULL
);

CREATE TABLE NotaFiscalDeSaida (
  Id INT NOT NULL PRIMARY KEY,
  IdCliente INT NOT NULL,
  NumeroNotaFiscal INT NOT NULL,
  SerieNotaFiscal VARCHAR(5) NOT NULL,
  IdClassificacaoDeProduto INT NULL
);

CREATE TABLE CustoAAtivar (
  Id INT NOT NULL PRIMARY KEY,
  IdAnoAgricola INT NOT NULL,
  IdCultura INT NOT NULL,
  IdEmpresa INT NOT NULL,
  Data DATE NOT NULL,
  Valor DECIMAL(18,2) NOT NULL
);

CREATE TABLE AtivacaoDeCusto (
  Id INT NOT NULL PRIMARY KEY,
  IdAnoAgricola INT NOT NULL,
  IdCultura INT NOT NULL,
  IdEmpresa INT NOT NULL,
  Ano INT NOT NULL,
  Mes INT NOT NULL,
  ValorAtivado DECIMAL(18,2) NOT NULL
);
