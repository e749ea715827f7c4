CREATE PROCEDURE [dbo].[SelectRelatorioHunter]
    @IdEmpresa INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's active stores registered by a hunter in the period (as SelectHunterPorEmpresa
    -- counts them): the store, its address and the hunter; by registration.
    SELECT C.Codigo, C.Nome AS Cliente, C.RazaoSocial, C.CNPJ,
           COALESCE(E.Logradouro, C.Logradouro) AS Logradouro, COALESCE(E.Numero, C.Numero) AS Numero,
           COALESCE(E.Bairro, C.Bairro) AS Bairro, COALESCE(E.Cidade, C.Cidade) AS Cidade, COALESCE(E.UF, C.UF) AS UF,
           COALESCE(E.CEP, C.CEP) AS CEP,
           H.Nome AS Hunter, C.DataInclusao AS DataCadastro
    FROM [dbo].[Cliente] C
    LEFT JOIN [dbo].[Usuario] H ON H.Id = C.IdHunter
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, EN.CEP, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1 AND C.IdHunter IS NOT NULL
      AND CAST(C.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    ORDER BY C.DataInclusao, C.Id
END
