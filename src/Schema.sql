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
  NomeDoSolicitante VARCHAR(100) NULL,
  IdUsuario INT NOT NULL DEFAULT 0,
  IsCompraEncerradaManualmente BOOLEAN NOT NULL DEFAULT FALSE
);

-- Registers and finance
CREATE TABLE UnidadeDaFederacao (
  Id INT NOT NULL PRIMARY KEY,
  Sigla VARCHAR(2) NOT NULL
);

CREATE TABLE Municipio (
  Id INT NOT NULL PRIMARY KEY,
  Nome VARCHAR(100) NOT NULL,
  CodigoIBGE VARCHAR(7) NULL,
  IdEstado INT NOT NULL
);

CREATE TABLE Contabilista (
  Id INT NOT NULL PRIMARY KEY,
  Nome VARCHAR(100) NOT NULL,
  Ativo BOOLEAN NOT NULL,
  Cpf VARCHAR(14) NULL,
  Cnpj VARCHAR(18) NULL,
  Crc VARCHAR(20) NULL,
  Logradouro VARCHAR(100) NULL,
  NumeroDoImovel VARCHAR(10) NULL,
  ComplementoDoEndereco VARCHAR(60) NULL,
  Bairro VARCHAR(60) NULL,
  Cep VARCHAR(9) NULL,
  IdMunicipio INT NOT NULL,
  Telefone VARCHAR(20) NULL,
  Fax VARCHAR(20) NULL,
  Email VARCHAR(100) NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE EnderecoDeEmpresa (
  Id INT NOT NULL PRIMARY KEY,
  IdEmpresa INT NOT NULL,
  Logradouro VARCHAR(100) NULL,
  Numero VARCHAR(10) NULL,
  Complemento VARCHAR(60) NULL,
  Bairro VARCHAR(60) NULL,
  Cep VARCHAR(9) NULL,
  IdMunicipio INT NOT NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE ExportacaoEFD (
  Id INT NOT NULL PRIMARY KEY,
  IdEmpresa INT NOT NULL,
  DataInicial DATETIME NOT NULL,
  DataFinal DATETIME NOT NULL,
  NomeDoArquivo VARCHAR(255) NULL
);

CREATE TABLE ContaAPagar (
  Id INT NOT NULL PRIMARY KEY,
  IdFornecedor INT NOT NULL,
  NumeroDocumento VARCHAR(30) NULL,
  NumeroParcela INT NOT NULL,
  DataVencimento DATETIME NOT NULL,
  Valor DECIMAL(18,2) NOT NULL
);

CREATE TABLE PagamentoDeTitulo (
  Id INT NOT NULL PRIMARY KEY,
  IdContaAPagar INT NOT NULL,
  DataPagamento DATETIME NOT NULL,
  ValorPago DECIMAL(18,2) NOT NULL,
  IdContaCorrente INT NOT NULL,
  IdMovimentacaoFinanceira INT NOT NULL
);

CREATE TABLE ContratoDeServicos (
  Id INT NOT NULL PRIMARY KEY,
  IdFornecedor INT NOT NULL,
  Descricao VARCHAR(255) NULL,
  DataDoContrato DATETIME NOT NULL
);

CREATE TABLE ItemDeContratoDeServicos (
  Id INT NOT NULL PRIMARY KEY,
  IdContrato INT NOT NULL,
  Descricao VARCHAR(255) NULL,
  Valor DECIMAL(18,2) NOT NULL
);

CREATE TABLE ParcelaDeContratoDeServicos (
  Id INT NOT NULL PRIMARY KEY,
  IdItem INT NOT NULL,
  DataDeVencimento DATETIME NOT NULL,
  Valor DECIMAL(18,2) NOT NULL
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

-- Purchase requisitions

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
  Tela VARCHAR(100) COLLATE utf8mb4_uca1400_as_ci NOT NULL,
  Transacao VARCHAR(50) COLLATE utf8mb4_uca1400_as_ci NOT NULL,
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

-- Quotation maps
CREATE TABLE MapaDeCotacoes (
  Id INT NOT NULL PRIMARY KEY,
  DataDeCriacao DATETIME NOT NULL,
  IdRequisicao INT NULL,
  Titulo VARCHAR(100) NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE FornecedorDeMapaDeCotacao (
  Id INT NOT NULL PRIMARY KEY,
  IdFornecedor INT NOT NULL,
  IdMapa INT NOT NULL,
  NomeDoContato VARCHAR(100) NULL,
  Sequencia INT NOT NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE Cotacao (
  Id INT NOT NULL PRIMARY KEY,
  Discriminacao VARCHAR(255) NULL,
  IdItemDeEstoque INT NULL,
  IdItemDeRequisicao INT NULL,
  IdMapa INT NOT NULL,
  IdUnidadeDeMedida INT NOT NULL,
  Quantidade DECIMAL(18,4) NOT NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
);

CREATE TABLE PrecoDeCotacao (
  Id INT NOT NULL PRIMARY KEY,
  IdCotacao INT NOT NULL,
  IdFornecedor INT NOT NULL,
  Preco DECIMAL(18,4) NOT NULL,
  Quantidade DECIMAL(18,4) NOT NULL,
  Desconto DECIMAL(18,4) NOT NULL,
  Frete DECIMAL(18,4) NOT NULL,
  Icms DECIMAL(18,4) NOT NULL,
  Ipi DECIMAL(18,4) NOT NULL,
  OutrasDespesas DECIMAL(18,4) NOT NULL,
  Seguro DECIMAL(18,4) NOT NULL,
  ValorUnitario DECIMAL(18,4) NOT NULL,
  TimeStamp TIMESTAMP(6) NOT NULL DEFAULT CURRENT_TIMESTAMP(6) ON UPDATE CURRENT_TIMESTAMP(6)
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
FROM (SELECT IdLocal, IdItem, SUM(CASE Natureza WHEN 'ENTRADA' THEN Quantidade WHEN 'SAIDA' THEN -Quantidade ELSE 0 END) AS QuantidadeAtual
      FROM MovimentoDeEstoque GROUP BY IdLocal, IdItem) estoque
JOIN LocalDeArmazenagem armazem ON armazem.Id = estoque.IdLocal
JOIN ItemDeEstoque item ON item.Id = estoque.IdItem
JOIN ItemDeCenarioDeProjecao cenario ON cenario.IdItem = estoque.IdItem;
