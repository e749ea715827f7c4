CREATE PROCEDURE [dbo].[SelectProdutoLead]
    @IdEmpresa INT,
    @Busca NVARCHAR(200) = NULL
AS
BEGIN
    -- The company's active lead products whose description or code contains @Busca (NULL finds
    -- all), by description, with the address, city and state (the model names no product type,
    -- so Tipo stays empty).
    SELECT P.Id, P.Ativo, P.Descricao, P.Preco, P.Logradouro, P.Numero, P.Complemento, P.Bairro, P.CEP,
           C.Nome AS Cidade, E.UF, P.Latitude, P.Longitude, P.MostraEndereco
    FROM [dbo].[ProdutoLead] P
    LEFT JOIN [dbo].[Cidade] C ON C.Id = P.IdCidade
    LEFT JOIN [dbo].[Estado] E ON E.Id = C.IdEstado
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
      AND (@Busca IS NULL OR P.Descricao LIKE '%' + @Busca + '%' OR P.Codigo LIKE '%' + @Busca + '%')
    ORDER BY P.Descricao
END
