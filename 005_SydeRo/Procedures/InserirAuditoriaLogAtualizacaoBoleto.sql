CREATE PROCEDURE [dbo].[InserirAuditoriaLogAtualizacaoBoleto]
    @Log NVARCHAR(MAX)
AS
BEGIN
    -- The JSON log of one slip update run, kept as an audit entry (no user, company or feature:
    -- the robot ran it).
    INSERT INTO [dbo].[Auditoria] (Antes, Depois, IdUsuario, IdEmpresa, IdFuncionalidade, Ativo, DataInclusao)
    VALUES (NULL, @Log, 0, 0, 0, 1, GETDATE())
END
