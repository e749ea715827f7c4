CREATE PROCEDURE [dbo].[SelectClienteIndustria]
    @IdCliente INT
AS
BEGIN
    -- Whether the client is one of the industry's: the ERP's client load (CargaClienteCyvilia)
    -- holds an active row of the client's code marked Industria.
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[Cliente] C
                                  INNER JOIN [dbo].[CargaClienteCyvilia] CC ON CC.Codigo = C.Codigo AND CC.Ativo = 1 AND CC.Industria = 1
                                  WHERE C.Id = @IdCliente) THEN 1 ELSE 0 END AS BIT) AS Industria
END
