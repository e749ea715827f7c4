CREATE PROCEDURE [dbo].[SelectPlanoAcao]
    @IdUsuario INT
AS
BEGIN
    -- The active action plans the user set or that were set for the user, by deadline (dd/mm/yyyy).
    SELECT P.Id, P.Descricao, CONVERT(VARCHAR(10), P.DataLimite, 103) AS DataLimite, P.Status, P.IdUsuario, P.IdUsuarioSubordinado, P.GUID, P.Ativo
    FROM [dbo].[PlanoAcao] P
    WHERE (P.IdUsuario = @IdUsuario OR P.IdUsuarioSubordinado = @IdUsuario)
      AND P.Ativo = 1
    ORDER BY P.DataLimite, P.Id
END
