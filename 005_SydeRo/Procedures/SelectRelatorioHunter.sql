CREATE PROCEDURE [dbo].[SelectRelatorioHunter]
    @IdEmpresa INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's active stores registered by a hunter in the period (as SelectHunterPorEmpresa
    -- counts them): the store, its address and the hunter; by registration.
    SELECT C.Codigo, C.Nome AS Cliente, C.RazaoSocial, C.CNPJ, C.Logradouro, C.Numero, C.Bairro, C.Cidade, C.UF, C.CEP,
           H.Nome AS Hunter, C.DataInclusao AS DataCadastro
    FROM [dbo].[Cliente] C
    LEFT JOIN [dbo].[Usuario] H ON H.Id = C.IdHunter
    WHERE C.IdEmpresa = @IdEmpresa AND C.Ativo = 1 AND C.IdHunter IS NOT NULL
      AND CAST(C.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
    ORDER BY C.DataInclusao, C.Id
END
