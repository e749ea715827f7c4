CREATE PROCEDURE [dbo].[SelectEscolaImagens]
    @IdEmpresa INT,
    @IdCliente VARCHAR(MAX) = NULL,
    @CampoBusca VARCHAR(200) = '',
    @CaminhoImagem VARCHAR(500) = NULL
AS
BEGIN
    -- The company's schools whose name holds the search text (of the schools listed in @IdCliente,
    -- ids joined by commas; NULL or empty: all), one row per active court with the court's first
    -- active picture, with the school's status, its app status (on unless turned off) and address.
    SELECT C.Id AS IdEscola, C.Nome, C.RazaoSocial, C.CNPJ,
           CASE WHEN C.Ativo = 1 THEN 'Ativo' ELSE 'Inativo' END AS Status,
           CASE WHEN SA.Ativo = 0 THEN 'Inativo' ELSE 'Ativo' END AS StatusApp,
           CONCAT(E.Logradouro, ', ' + E.Numero, ' - ' + E.Bairro, ' - ' + CI.Nome, '/' + ES.UF) AS Endereco,
           Q.Id AS IdQuadra, Q.Nome AS Quadra, ISNULL(@CaminhoImagem, '') + QI.Imagem AS Imagem
    FROM [dbo].[Cliente] C
    LEFT JOIN [dbo].[ClienteStatusApp] SA ON SA.IdCliente = C.Id
    OUTER APPLY (SELECT TOP 1 X.IdEndereco FROM [dbo].[ClienteEndereco] X WHERE X.IdCliente = C.Id AND X.Ativo = 1 ORDER BY X.Id) CE
    LEFT JOIN [dbo].[Endereco] E ON E.Id = CE.IdEndereco
    LEFT JOIN [dbo].[Cidade] CI ON CI.Id = E.IdCidade
    LEFT JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
    LEFT JOIN [dbo].[Quadra] Q ON Q.IdCliente = C.Id AND Q.Ativo = 1
    OUTER APPLY (SELECT TOP 1 X.Imagem FROM [dbo].[QuadraImagem] X WHERE X.IdQuadra = Q.Id AND X.Ativo = 1 ORDER BY X.Id) QI
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Nome LIKE '%' + ISNULL(@CampoBusca, '') + '%'
      AND (ISNULL(@IdCliente, '') = '' OR CHARINDEX(',' + CAST(C.Id AS VARCHAR(20)) + ',', ',' + @IdCliente + ',') > 0)
    ORDER BY C.Nome, Q.Nome
END
