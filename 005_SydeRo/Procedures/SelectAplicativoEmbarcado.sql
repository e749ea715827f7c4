CREATE PROCEDURE [dbo].[SelectAplicativoEmbarcado]
    @IdEmpresa INT
AS
BEGIN
    -- The active embedded apps whose feature is granted to an active role of the company, by
    -- package name.
    SELECT A.Id, A.NomePacote, A.Url, A.IdFuncionalidade, A.Icone, A.Ativo
    FROM [dbo].[AplicativoEmbarcado] A
    WHERE A.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[FuncionalidadeCargo] FC INNER JOIN [dbo].[Cargo] C ON C.Id = FC.IdCargo
                  WHERE FC.IdFuncionalidade = A.IdFuncionalidade AND FC.Ativo = 1 AND C.Ativo = 1 AND C.IdEmpresa = @IdEmpresa)
    ORDER BY A.NomePacote
END
