CREATE PROCEDURE [dbo].[SelectProdutoInteresseLead]
    @IdEmpresa INT,
    @Busca NVARCHAR(200)
AS
BEGIN
    -- The company's active lead products whose description or code holds @Busca (NULL or empty:
    -- all), by description.
    SELECT P.Id, P.Codigo, P.Descricao, P.Preco, P.Logradouro, P.Numero, P.Bairro, P.CEP, C.Nome AS Cidade, E.UF
    FROM [dbo].[ProdutoLead] P
    LEFT JOIN [dbo].[Cidade] C ON C.Id = P.IdCidade
    LEFT JOIN [dbo].[Estado] E ON E.Id = C.IdEstado
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
      AND (ISNULL(@Busca, '') = '' OR P.Descricao LIKE '%' + @Busca + '%' OR P.Codigo LIKE '%' + @Busca + '%')
    ORDER BY P.Descricao
END
