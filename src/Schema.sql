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

-- Annual income statement (DRE)

CREATE TABLE UnidadeDeNegocio (
  Id INT NOT NULL PRIMARY KEY,
  Nome VARCHAR(100) NOT NULL
);

-- Natureza: DEVEDORA or CREDORA. IsEbitda marks an expense that EBITDA leaves out.
CREATE TABLE ContaContabil (
  Id INT NOT NULL PRIMARY KEY,
  IdContaMae INT NULL,
  Grau INT NOT NULL,
  Classificacao VARCHAR(30) NOT NULL,
  CodigoReduzido INT NOT NULL,
  Nome VARCHAR(100) NOT NULL,
  Natureza VARCHAR(10) NOT NULL,
  GrupoDoDRE VARCHAR(50) NULL,
  IsEbitda BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE GrauDeContaContabil (
  Id INT NOT NULL PRIMARY KEY,
  Grau INT NOT NULL
);

CREATE TABLE Fatura (
  Id INT NOT NULL PRIMARY KEY,
  DataDoContrato DATETIME NOT NULL
);

-- A ledger entry of an account, in the national currency. Natureza: DEBITO or CREDITO.
CREATE TABLE PartidaContabil (
  Id INT NOT NULL PRIMARY KEY,
  IdEmpresa INT NOT NULL,
  IdAnoAgricola INT NOT NULL,
  IdUnidadeDeNegocio INT NULL,
  IdConta INT NOT NULL,
  IdFatura INT NULL,
  DataReferencia DATETIME NOT NULL,
  Origem VARCHAR(30) NULL,
  Natureza VARCHAR(10) NOT NULL,
  Valor DECIMAL(18,2) NOT NULL
);

CREATE TABLE Moeda (
  Id INT NOT NULL PRIMARY KEY,
  Simbolo VARCHAR(5) NOT NULL
);

CREATE TABLE ValorDeMoeda (
  Id INT NOT NULL PRIMARY KEY,
  IdMoeda INT NOT NULL,
  Data DATE NOT NULL,
  ValorCompra DECIMAL(18,6) NOT NULL
);

CREATE TABLE LocalDeArmazenagem (
  Id INT NOT NULL PRIMARY KEY,
  Nome VARCHAR(100) NOT NULL,
  IdEmpresa INT NOT NULL,
  IdUnidadeDeNegocio INT NULL,
  Permitido BOOLEAN NOT NULL
);

-- A scenario's prices for an item, per 60 kg bag.
CREATE TABLE ItemDeCenarioDeProjecao (
  IdCenario INT NOT NULL,
  IdItem INT NOT NULL,
  PrecoBruto DECIMAL(18,2) NOT NULL,
  PercentagemDeDesconto DECIMAL(9,4) NOT NULL,
  CustoPorSaca DECIMAL(18,2) NOT NULL,
  PRIMARY KEY (IdCenario, IdItem)
);

-- The current stock (Kg) of each item at each site, valued at each scenario's prices.
CREATE VIEW ProjecaoDeValorDeEstoque AS
SELECT cenario.IdCenario, estoque.IdLocal, armazem.Nome AS NomeDoLocal, armazem.IdEmpresa,
       armazem.IdUnidadeDeNegocio, item.Nome AS NomeDoItem, estoque.QuantidadeAtual,
       cenario.PrecoBruto, cenario.PercentagemDeDesconto,
       ROUND(estoque.QuantidadeAtual / 60 * cenario.PrecoBruto, 2) AS ReceitaBruta,
       ROUND(estoque.QuantidadeAtual / 60 * cenario.PrecoBruto * cenario.PercentagemDeDesconto / 100, 2) AS DescontosDaReceitaBruta,
       ROUND(estoque.QuantidadeAtual / 60 * cenario.CustoPorSaca, 2) AS Custo
FROM (SELECT IdLocal, IdItem, SUM(CASE Natureza WHEN 'ENTRADA' THEN Quantidade ELSE -Quantidade END) AS QuantidadeAtual
      FROM MovimentoDeEstoque GROUP BY IdLocal, IdItem) estoque
JOIN LocalDeArmazenagem armazem ON armazem.Id = estoque.IdLocal
JOIN ItemDeEstoque item ON item.Id = estoque.IdItem
JOIN ItemDeCenarioDeProjecao cenario ON cenario.IdItem = estoque.IdItem;
