CREATE PROCEDURE [dbo].[SelectFilialSubordinados]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The company's active branches to which one of the user's current subordinates is linked,
    -- by name.
    SELECT DISTINCT F.Id, F.Ativo, F.Codigo, F.Nome, F.Sigla, F.Descricao, F.IdEmpresa
    FROM [dbo].[Filial] F
    INNER JOIN [dbo].[UsuarioFilial] UF ON UF.IdFilial = F.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
    INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = UF.IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL
    WHERE F.IdEmpresa = @IdEmpresa
      AND F.Ativo = 1
      AND H.IdSuperior = @IdUsuario
    ORDER BY F.Nome
END
